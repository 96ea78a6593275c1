// Stand-in for the register library (EcrDataCtrl DLL): the settings of the link to the register.
namespace EcrDataCtrl.Communication
{
    public class CommunicationSetting
    {
        // The stand-in shows no form while a transfer runs, so there is nothing to cancel.
        public enum CancelFormType { NONE }

        public CancelFormType cancelFormType;
    }

    public class CommunicationRs232 : CommunicationSetting
    {
        public enum Baudrate
        {
            BR_1200 = 1200, BR_2400 = 2400, BR_4800 = 4800, BR_9600 = 9600,
            BR_19200 = 19200, BR_38400 = 38400, BR_57600 = 57600, BR_115200 = 115200
        }

        public enum Duplex { FULL = 0, HALF = 1 }

        public int portNo;
        public Baudrate baudrate;
        public Duplex duplex;
        public int terminalNo;
    }
}
