namespace UI01.Calib
{
    /// <summary>
    /// Meter register addresses and factory command codes that the program names. The flow
    /// tables and the reference date sit where the code reads them back; the rest lie in the
    /// block from 0x0600, which no literal address of the code uses. Command codes go to
    /// FACTORY_COMMAND with Ctrl_Profile.fts_factory_command.
    /// </summary>
    public enum Info_ADR
    {
        // registers
        FACTORY_TBL_FLOW_DATA_1 = 0x00E8,
        FACTORY_TBL_FLOW_DATA_1_EX = 0x0114,
        MACHINE_REF_DATE = 0x027C,
        FACTORY_COMMAND = 0x0600,       // command code, then its value from 0x0601
        FACTORY_UNLOCK = 0x0610,
        IDENT_FIRMWARE = 0x0611,        // firmware version, 10003 for 1.0.3
        IDENT_HARDWARE = 0x0612,
        IDENT_FEATURES = 0x0613,        // bits: see Ctrl_Profile.fts_factory_unlock
        PROTO_STATION_ID = 0x0620,      // then baud index, frame type, pressure (float), compensation
        PROTO_MNF_MODE = 0x0626,
        DIP_SWITCH = 0x0627,            // bit 0 switches in use, bit 1 switch 1
        DB_MAX_FLOW_PERMIT = 0x0628,
        DB_BOARD_TEMP_ZERO = 0x0629,
        DB_BOARD_TEMP_LINEAR_PER_EQU = 0x062A,

        // command codes
        DAC_MODE = 0x0101,
        DAC_RESET_POINTS = 0x0102,
        DAC_SET_OUTPUT = 0x0103,
        DAC_SET_POINT = 0x0104,
        RESTART_CPU = 0x0201,
        MMI_MODE = 0x0202,
        MMI_STATION_MODE = 0x0203,
        ENG_UI_MODE = 0x0204,
        ENG_UI_RESET_MODE = 0x0205,
        ENG_UI_RECALL_MODE = 0x0206,
        FLASH_MODE = 0x0207,
        FLASH_RECALL_MODE = 0x0208,
        CALIB_TEMP_UPPER = 0x0601,
        CALIB_TEMP_LOWER = 0x0602,
        CALIB_TEMP_OFFSET = 0x0603,
    }

    public enum MMI_MODE
    {
        MODBUS_RESET = 1,
        SET_STATION_ID_TO_MNF = 2,
        SET_STATION_ID_TO_USER = 3,
    }

    public enum ENG_UI_MODE
    {
        COLD_RESET = 1,
        BACKUP_TO_EEPROM = 2,
    }

    public enum FLASH_MODE
    {
        BACKUP_TO_FLASH = 1,
    }
}
