// Stand-in for the register library (EcrDataCtrl DLL): the records of the register files
// (departments, PLUs, clerks, logo text) and the enums of their fields.
using System;
using EcrDataCtrl.Format.FileDataEnum;

namespace EcrDataCtrl.Format.FileDataEnum
{
    public enum Answer { No = 0, Yes = 1 }

    [Flags]
    public enum Sign { PLUS = 0, MINUS = 1 }

    [Flags]
    public enum AmountEntryType { NONE = 0, NO_APPLICABLE = 0, OPEN = 1, PRESET = 2 }

    public enum ItemType { NORMAL = 0, SICS = 1, SVS = 2 }

    public enum State { OFF = 0, ON = 1 }
}

namespace EcrDataCtrl.Format.FileData
{
    public class S_Name
    {
        public V_C_string name = new V_C_string();
    }

    public class S_Price
    {
        public V_C_P4 price = new V_C_P4();
    }

    public class S_DeptTax
    {
        public V_C_enum<Answer> taxable1 = new V_C_enum<Answer>();
        public V_C_enum<Answer> taxable2 = new V_C_enum<Answer>();
        public V_C_enum<Answer> taxable3 = new V_C_enum<Answer>();
        public V_C_enum<Answer> taxable4 = new V_C_enum<Answer>();
        public V_C_enum<Sign> sign = new V_C_enum<Sign>();
    }

    public class S_DeptProgram
    {
        public V_C_enum<AmountEntryType> amount_entry_type = new V_C_enum<AmountEntryType>();
        public V_C_enum<ItemType> item_type = new V_C_enum<ItemType>();
    }

    public class S_DeptPreset
    {
        public S_DeptTax program_tax = new S_DeptTax();
        public S_DeptProgram program = new S_DeptProgram();
        public V_C_P4 halo = new V_C_P4();
    }

    public class R_Depatment_2 : IRECORD
    {
        public V_C_P1 dept_code = new V_C_P1();
        public S_Name text = new S_Name();
        public S_Price price = new S_Price();
        public S_DeptPreset preset = new S_DeptPreset();
    }

    public class S_PluProgram
    {
        public V_C_enum<AmountEntryType> amount_entry_type = new V_C_enum<AmountEntryType>();
    }

    public class S_PluPreset
    {
        public V_C_P1 dept_no = new V_C_P1();
        public S_PluProgram program = new S_PluProgram();
    }

    public class R_PluEan_2 : IRECORD
    {
        public V_C_P8 plu_code = new V_C_P8();
        public S_Name text = new S_Name();
        public S_Price price = new S_Price();
        public S_PluPreset preset = new S_PluPreset();
    }

    public class S_ClerkProgram
    {
        public V_C_enum<State> auto_key = new V_C_enum<State>();
    }

    public class S_ClerkPreset
    {
        public V_C_P2 secret_code = new V_C_P2();
        public S_ClerkProgram program = new S_ClerkProgram();
    }

    public class R_ClerkPreset_2 : IRECORD
    {
        public V_C_P1 clerk_code = new V_C_P1();
        public S_Name clerk_text = new S_Name();
        public S_ClerkPreset preset = new S_ClerkPreset();
    }

    public class S_LogoText
    {
        public V_C_string text = new V_C_string();
    }

    public class R_LogoText : IRECORD
    {
        public V_C_bytes logo_number = new V_C_bytes();
        public S_LogoText text = new S_LogoText();
    }
}
