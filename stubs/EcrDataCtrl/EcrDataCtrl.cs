// Stand-in for the register library (EcrDataCtrl DLL): makes, loads and saves register files and
// tables, and plays the register on the RS-232 link. The register on port N is the folder
// %PC_LINK_REGISTER%\COM<N>; it keeps what it is sent, one XML file per file or table number.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EcrDataCtrl.Communication;
using EcrDataCtrl.Format;
using EcrDataCtrl.Format.FileData;
using EcrDataCtrl.Format.TableData;

namespace EcrDataCtrl
{
    public enum EcrTable : byte { TAX = 1, LOGO1 = 2 }

    public class EcrError
    {
        public enum ErrorSource { NO_ERROR, SYSTEM, EXCEPTION, ERRSRC_REGISTER }

        public ErrorSource errSource = ErrorSource.NO_ERROR;
        public int errCode;
        public string errStringForDeveloper = "";

        public bool isError() => errSource != ErrorSource.NO_ERROR;

        public bool isSuccess() => errSource == ErrorSource.NO_ERROR;

        // No transfer can be cancelled: the stand-in shows no cancel form.
        public bool isCommunicationCancel() => false;

        internal static EcrError Make(ErrorSource source, int code, string message)
            => new EcrError { errSource = source, errCode = code, errStringForDeveloper = message };
    }

    public partial class EcrDataCtrl
    {
        private const byte FILE_DEPT = 1;
        private const byte FILE_PLUEAN = 0x11;
        private const byte FILE_CLERK = 81;
        private const byte FILE_LOGOTEXT = 0xA1;

        private CommunicationSetting _setting;

        public bool communicationJobExecuteForPCLink { get; private set; }

        internal static IRECORD newRecord(byte fileNo)
        {
            switch (fileNo)
            {
                case FILE_DEPT: return new R_Depatment_2();
                case FILE_PLUEAN: return new R_PluEan_2();
                case FILE_CLERK: return new R_ClerkPreset_2();
                case FILE_LOGOTEXT: return new R_LogoText();
            }
            throw new ArgumentException("No register file " + fileNo + ".");
        }

        private static ulong recordCode(IRECORD rec)
        {
            if (rec is R_Depatment_2) return ((R_Depatment_2)rec).dept_code.Value;
            if (rec is R_PluEan_2) return ((R_PluEan_2)rec).plu_code.Value;
            if (rec is R_ClerkPreset_2) return ((R_ClerkPreset_2)rec).clerk_code.Value;
            return (((R_LogoText)rec).logo_number.Value ?? new byte[0]).Aggregate(0UL, (n, b) => (n << 8) | b);
        }

        public static FILE createEcrFile(byte fileNo, ushort blockNum, ushort recordNum, byte[] index)
        {
            FILE file = new FILE { fileNo = fileNo, Block = new BLOCK[blockNum] };
            for (int b = 0; b < blockNum; b++)
            {
                file.Block[b] = new BLOCK { Record = new IRECORD[recordNum] };
                for (int r = 0; r < recordNum; r++)
                {
                    file.Block[b].Record[r] = newRecord(fileNo);
                }
            }
            return file;
        }

        public static FILE createEcrFile2(byte fileNo, ushort recordNum, byte[] formats)
            => createEcrFile(fileNo, 1, recordNum, formats);

        public static TABLE createEcrTable(byte tableNo)
        {
            switch ((EcrTable)tableNo)
            {
                case EcrTable.TAX: return new TABLE { tableNo = tableNo, Data = new T_Tax() };
                case EcrTable.LOGO1: return new TABLE { tableNo = tableNo, Data = new T_TmLog1() };
            }
            return null;
        }

        private static bool isWhole(FILE file)
        {
            Type kind = newRecord(file.fileNo).GetType();
            return file.Block.Length > 0 && file.Block.All(b => b.Record.All(r => r != null && r.GetType() == kind));
        }

        private static bool isWhole(TABLE table)
        {
            TABLE blank = createEcrTable(table.tableNo);
            return blank != null && table.Data != null && blank.Data.GetType() == table.Data.GetType();
        }

        private static T load<T>(string path, Func<T, bool> isRight, out EcrError err) where T : class
        {
            try
            {
                T data = XmlForm.Load<T>(path);
                if (isRight(data))
                {
                    err = new EcrError();
                    return data;
                }
                err = EcrError.Make(EcrError.ErrorSource.SYSTEM, 1, path + " holds other data.");
            }
            catch (Exception e)
            {
                err = EcrError.Make(EcrError.ErrorSource.EXCEPTION, 1, e.Message);
            }
            return null;
        }

        private static EcrError save(object data, string path)
        {
            try
            {
                XmlForm.Save(data, path);
                return new EcrError();
            }
            catch (Exception e)
            {
                return EcrError.Make(EcrError.ErrorSource.EXCEPTION, 1, e.Message);
            }
        }

        public static FILE loadXmlFile(string path, out EcrError err) => load<FILE>(path, isWhole, out err);

        public static FILE loadXmlFile2(byte fileNo, string path, out EcrError err)
            => load<FILE>(path, f => f.fileNo == fileNo && isWhole(f), out err);

        public static TABLE loadXmlTable(string path, out EcrError err)
            => load<TABLE>(path, isWhole, out err);

        public static EcrError saveXmlFile(FILE file, string path) => save(file, path);

        public static EcrError saveXmlFile2(FILE file, string path) => save(file, path);

        public static EcrError saveXmlTable(TABLE table, string path) => save(table, path);

        public void initCommunicationSetting(CommunicationSetting setting)
        {
            _setting = setting;
        }

        // Starts a transfer: the register's folder, or null and a register error when none answers.
        private string beginJob(out EcrError err)
        {
            communicationJobExecuteForPCLink = true;
            string root = Environment.GetEnvironmentVariable("PC_LINK_REGISTER");
            CommunicationRs232 rs232 = _setting as CommunicationRs232;
            if (!string.IsNullOrEmpty(root) && rs232 != null && Directory.Exists(Path.Combine(root, "COM" + rs232.portNo)))
            {
                err = new EcrError();
                return Path.Combine(root, "COM" + rs232.portNo);
            }
            err = EcrError.Make(EcrError.ErrorSource.ERRSRC_REGISTER, 1, "No register answers on " + (rs232 == null ? "no port" : "COM" + rs232.portNo) + ".");
            return null;
        }

        public void ecrFileDownload(FILE file, string tempFolder, out EcrError err)
        {
            string folder = beginJob(out err);
            try
            {
                if (folder == null) return;
                string path = Path.Combine(folder, "FILE" + file.fileNo + ".xml");
                List<IRECORD> held = File.Exists(path) ? XmlForm.Load<FILE>(path).Block[0].Record.ToList() : new List<IRECORD>();
                foreach (IRECORD rec in file.Block.SelectMany(b => b.Record))
                {
                    held.RemoveAll(r => recordCode(r) == recordCode(rec));
                    held.Add(rec);
                }
                FILE kept = createEcrFile(file.fileNo, 1, 0, null);
                kept.Block[0].Record = held.OrderBy(recordCode).ToArray();
                XmlForm.Save(kept, path);
            }
            catch (Exception e)
            {
                err = EcrError.Make(EcrError.ErrorSource.EXCEPTION, 1, e.Message);
            }
            finally
            {
                communicationJobExecuteForPCLink = false;
            }
        }

        public FILE ecrFileUpload(byte fileNo, byte[] formats, string tempFolder, out EcrError err)
            => upload<FILE>("FILE", fileNo, out err);

        public void ecrTableDownload(TABLE table, string tempFolder, out EcrError err)
        {
            string folder = beginJob(out err);
            try
            {
                if (folder != null) XmlForm.Save(table, Path.Combine(folder, "TABLE" + table.tableNo + ".xml"));
            }
            catch (Exception e)
            {
                err = EcrError.Make(EcrError.ErrorSource.EXCEPTION, 1, e.Message);
            }
            finally
            {
                communicationJobExecuteForPCLink = false;
            }
        }

        public TABLE ecrTableUpload(byte tableNo, string tempFolder, out EcrError err)
            => upload<TABLE>("TABLE", tableNo, out err);

        // Answers what the register holds as FILE<n> or TABLE<n>, or a register error when it holds none.
        private T upload<T>(string kind, byte number, out EcrError err) where T : class
        {
            string folder = beginJob(out err);
            try
            {
                if (folder == null) return null;
                string path = Path.Combine(folder, kind + number + ".xml");
                if (File.Exists(path)) return XmlForm.Load<T>(path);
                err = EcrError.Make(EcrError.ErrorSource.ERRSRC_REGISTER, 2, "The register holds no " + kind.ToLowerInvariant() + " " + number + ".");
                return null;
            }
            catch (Exception e)
            {
                err = EcrError.Make(EcrError.ErrorSource.EXCEPTION, 1, e.Message);
                return null;
            }
            finally
            {
                communicationJobExecuteForPCLink = false;
            }
        }
    }
}
