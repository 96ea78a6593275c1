// Stand-in for the register library (EcrDataCtrl DLL): the data of the register tables (tax,
// header logo image) and the enums of their fields.
using EcrDataCtrl.Format.TableDataEnum;

namespace EcrDataCtrl.Format.TableDataEnum
{
    public enum TaxSign { PLUS = 0, MINUS = 1, TS_NOT = 2 }

    public enum TaxType
    {
        NOTHING = 0, TT_DEL = 0, TAX_TYPE_NONE = 0,
        TT_FIXED = 1, TAX_TYPE_FIXED = 1,
        TT_INC_TAX = 2, TAX_TYPE_TABLE = 2,
        TT_EXC_TAX = 3, TAX_TYPE_NORMAL = 3
    }
}

namespace EcrDataCtrl.Format.TableData
{
    public class TV_Tax_tax
    {
        public class TV_Tax_tax_pitch_P73
        {
            public string NumberStr = new string('0', 146);
        }

        public byte id;
        public V_C_enum<TaxType> type = new V_C_enum<TaxType>();
        public V_C_enum<TaxSign> sign = new V_C_enum<TaxSign>();
        public V_C_P4 rate = new V_C_P4();
        public V_C_P2 cycle = new V_C_P2();
        public V_C_P4 lower_tax = new V_C_P4();
        public V_C_P2 initial_tax = new V_C_P2();
        public V_C_P4 break_point = new V_C_P4();
        public TV_Tax_tax_pitch_P73 pitch = new TV_Tax_tax_pitch_P73();
    }

    public class T_Tax
    {
        public TV_Tax_tax[] tax = { new TV_Tax_tax(), new TV_Tax_tax(), new TV_Tax_tax(), new TV_Tax_tax() };
    }

    // The header logo image: 130 rows of 48 bytes.
    public class T_TmLog1
    {
        public byte[][] line = new byte[130][];

        public T_TmLog1()
        {
            for (int i = 0; i < line.Length; i++) line[i] = new byte[48];
        }
    }
}
