// Stand-in for the register library (EcrDataCtrl DLL): the register's SD card. The folder
// %PC_LINK_SD_ROOT% holds the card drives as one-letter subfolders; each user folder on a drive
// holds one XML file per kind of data, and the sales folders hold the register's sales CSV files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EcrDataCtrl.Format;

namespace EcrDataCtrl
{
    public partial class EcrDataCtrl
    {
        private const string SD_DEPT = "DEPT.xml";
        private const string SD_PLUEAN = "PLU.xml";
        private const string SD_CLERK = "CLERK.xml";
        private const string SD_LOGOTEXT = "LOGOTEXT.xml";
        private const string SD_TAX = "TAX.xml";
        private const string SD_LOGO1 = "LOGO1.xml";
        private const string SALES_DEPT = "DEPTX1.CSV";
        private const string SALES_TRANS = "TRANSX1.CSV";
        private const string SALES_POSTED = "DEPTX1_TRANSX1.CSV";

        private static string drivePath(string drive)
        {
            string root = Environment.GetEnvironmentVariable("PC_LINK_SD_ROOT");
            return string.IsNullOrEmpty(root) ? null : Path.Combine(root, drive);
        }

        private static List<string> subfolders(string path)
        {
            return (path != null && Directory.Exists(path))
                ? Directory.GetDirectories(path).OrderBy(p => p, StringComparer.Ordinal).ToList()
                : new List<string>();
        }

        public List<string> getSdcardDriveList()
            => subfolders(drivePath("")).Select(Path.GetFileName).Where(n => n.Length == 1).ToList();

        public List<string> getSdcardUserFolderList(string drive) => subfolders(drivePath(drive));

        public bool isValidUserFolderName(string drive, string folder)
        {
            string path = drivePath(drive);
            return path != null && !string.IsNullOrWhiteSpace(folder) && folder != "." && folder != ".."
                && folder.IndexOfAny(Path.GetInvalidFileNameChars().Concat("\\/:*?\"<>|").ToArray()) < 0
                && !Directory.Exists(Path.Combine(path, folder)) && !File.Exists(Path.Combine(path, folder));
        }

        public bool createUserFolder(string drive, string folder)
        {
            try
            {
                Directory.CreateDirectory(Path.Combine(drivePath(drive), folder));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public string makeUserFolderPath(string drive, string folder)
            => Path.Combine(drivePath(drive), folder);

        private static bool importFile(string path, string name, byte fileNo, ref FILE file)
        {
            EcrError err;
            FILE loaded = loadXmlFile2(fileNo, Path.Combine(path, name), out err);
            if (loaded == null) return false;
            file = loaded;
            return true;
        }

        public bool importSdCardDeptdt(string path, ref FILE file)
            => importFile(path, SD_DEPT, FILE_DEPT, ref file);

        public bool importSdCardPludt(string path, ref FILE file)
            => importFile(path, SD_PLUEAN, FILE_PLUEAN, ref file);

        public bool importSdCardClerkdt(string path, ref FILE file)
            => importFile(path, SD_CLERK, FILE_CLERK, ref file);

        public bool importSdCardLogodt(string path, ref FILE file)
            => importFile(path, SD_LOGOTEXT, FILE_LOGOTEXT, ref file);

        public bool importSdCardTaxTb(string path, ref TABLE table)
        {
            EcrError err;
            TABLE loaded = loadXmlTable(Path.Combine(path, SD_TAX), out err);
            if (loaded == null || loaded.tableNo != (byte)EcrTable.TAX) return false;
            table = loaded;
            return true;
        }

        public bool exportSdCardDeptdt(FILE file, string path)
            => saveXmlFile2(file, Path.Combine(path, SD_DEPT)).isSuccess();

        public bool exportSdCardPludt(FILE file, string path)
            => saveXmlFile2(file, Path.Combine(path, SD_PLUEAN)).isSuccess();

        public bool exportSdCardClerkdt(FILE file, string path)
            => saveXmlFile2(file, Path.Combine(path, SD_CLERK)).isSuccess();

        public bool exportSdCardLogodt(FILE file, string path)
            => saveXmlFile(file, Path.Combine(path, SD_LOGOTEXT)).isSuccess();

        public bool exportSdCardTmLog1Tb(TABLE table, string path)
            => saveXmlTable(table, Path.Combine(path, SD_LOGO1)).isSuccess();

        public bool exportSdCardTaxTb(TABLE table, string path)
            => saveXmlTable(table, Path.Combine(path, SD_TAX)).isSuccess();

        public string makeQuickBooksFolderPath(string drive, string folder)
            => makeUserFolderPath(drive, folder);

        public List<string> getSdcardQuickBooksFolderList(string path)
            => subfolders(path).Where(p => File.Exists(Path.Combine(p, SALES_DEPT))).ToList();

        public string getSdcardQuickBooksFolder(string path) => path;

        // Rows of DEPTX1.CSV and TRANSX1.CSV (code,name,quantity,amount): 0 with rows, 1 when there
        // is nothing to post, -1 when a file can't be read. TRANSX1.CSV may be absent.
        public int importSdCardSales(string folder, ref ArrayList rows)
        {
            rows.Clear();
            try
            {
                string posted = Path.Combine(folder, SALES_POSTED);
                if (File.Exists(posted) && (File.ReadLines(posted).FirstOrDefault() ?? "").StartsWith("end"))
                {
                    return 1;
                }
                foreach (string name in new[] { SALES_DEPT, SALES_TRANS })
                {
                    string csv = Path.Combine(folder, name);
                    if (name == SALES_TRANS && !File.Exists(csv)) continue;
                    foreach (string line in File.ReadAllLines(csv).Where(l => l.Trim().Length > 0))
                    {
                        rows.Add(line.Split(','));
                    }
                }
            }
            catch (Exception)
            {
                rows.Clear();
                return -1;
            }
            return (rows.Count == 0) ? 1 : 0;
        }
    }
}
