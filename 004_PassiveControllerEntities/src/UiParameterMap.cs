/*
 * Gives each named UI parameter a fixed integer. Every member has an explicit value, so reordering
 * or inserting members keeps existing numbers, but editing a value changes what any cast to int
 * yields. Related members sit in blocks, most starting on a multiple of ten, with unused gaps
 * between blocks. Many members ending in _RO have a like-named partner without the suffix at a
 * higher value, but the offset between partners varies from block to block, so map them by name.
 */
namespace PassiveControllerEntities
{
    public enum UiParameterMap
    {
        /// <summary>
        /// 11 is skipped; casting 11 still yields a value, but it matches no name.
        /// </summary>
        USER_STATE = 10,
        DSP_SW_VER = 12,
        DSP_MODEL_NUM_RO = 13,

        LINE_VOLTAGE = 20,
        LINE_FREQ = 21,
        LINE_ROT = 22,
        LINE_LOCK = 23,

        /// <summary>
        /// Within this block the three _RMS members come first, then the _THD members in the same
        /// AB, BC, CA order, so THD = RMS + 3 (V_LINE_BC_THD 34 = 31 + 3).
        /// </summary>
        V_LINE_AB_RMS = 30,
        V_LINE_BC_RMS = 31,
        V_LINE_CA_RMS = 32,
        V_LINE_AB_THD = 33,
        V_LINE_BC_THD = 34,
        V_LINE_CA_THD = 35,

        /// <summary>
        /// Follows the voltage block with no gap; RMS, THD, TDD triplets each keep A, B, C order,
        /// so I_LINE_C_TDD = 38 + 6 = 44.
        /// </summary>
        I_LINE_A_RMS = 36,
        I_LINE_B_RMS = 37,
        I_LINE_C_RMS = 38,
        I_LINE_A_THD = 39,
        I_LINE_B_THD = 40,
        I_LINE_C_THD = 41,
        I_LINE_A_TDD = 42,
        I_LINE_B_TDD = 43,
        I_LINE_C_TDD = 44,

        /// <summary>
        /// Load members sit 20 above the like-named line members (V_LOAD_CA_THD 55 = 35 + 20). Load
        /// current has no TDD, so the block ends at 61.
        /// </summary>
        V_LOAD_AB_RMS = 50,
        V_LOAD_BC_RMS = 51,
        V_LOAD_CA_RMS = 52,
        V_LOAD_AB_THD = 53,
        V_LOAD_BC_THD = 54,
        V_LOAD_CA_THD = 55,

        I_LOAD_A_RMS = 56,
        I_LOAD_B_RMS = 57,
        I_LOAD_C_RMS = 58,
        I_LOAD_A_THD = 59,
        I_LOAD_B_THD = 60,
        I_LOAD_C_THD = 61,

        /// <summary>
        /// Trap voltage and tune current repeat the RMS-then-THD layout at 70 to 81.
        /// </summary>
        V_TRAP_A_RMS = 70,
        V_TRAP_B_RMS = 71,
        V_TRAP_C_RMS = 72,
        V_TRAP_A_THD = 73,
        V_TRAP_B_THD = 74,
        V_TRAP_C_THD = 75,

        I_TUNE_A_RMS = 76,
        I_TUNE_B_RMS = 77,
        I_TUNE_C_RMS = 78,
        I_TUNE_A_THD = 79,
        I_TUNE_B_THD = 80,
        I_TUNE_C_THD = 81,

        /// <summary>
        /// Load totals use the same order 20 higher, so P_LOAD_POWER_FACTOR 123 = 103 + 20.
        /// </summary>
        P_LINE_APPARENT_TOTAL = 100,
        P_LINE_REAL_TOTAL = 101,
        P_LINE_REACTIVE_TOTAL = 102,
        P_LINE_POWER_FACTOR = 103,

        P_LOAD_APPARENT_TOTAL = 120,
        P_LOAD_REAL_TOTAL = 121,
        P_LOAD_REACTIVE_TOTAL = 122,
        P_LOAD_POWER_FACTOR = 123,

        /// <summary>
        /// Only odd harmonic orders are listed. Each phase takes a ten-slot block with phases 20
        /// apart, so I_LINE_B_HARM_7 = 160 + 3 = 163.
        /// </summary>
        I_LINE_A_HARM_1 = 140,
        I_LINE_A_HARM_3 = 141,
        I_LINE_A_HARM_5 = 142,
        I_LINE_A_HARM_7 = 143,
        I_LINE_A_HARM_11 = 144,
        I_LINE_A_HARM_13 = 145,
        I_LINE_A_HARM_17 = 146,
        I_LINE_A_HARM_19 = 147,
        I_LINE_A_HARM_23 = 148,
        I_LINE_A_HARM_25 = 149,

        I_LINE_B_HARM_1 = 160,
        I_LINE_B_HARM_3 = 161,
        I_LINE_B_HARM_5 = 162,
        I_LINE_B_HARM_7 = 163,
        I_LINE_B_HARM_11 = 164,
        I_LINE_B_HARM_13 = 165,
        I_LINE_B_HARM_17 = 166,
        I_LINE_B_HARM_19 = 167,
        I_LINE_B_HARM_23 = 168,
        I_LINE_B_HARM_25 = 169,

        I_LINE_C_HARM_1 = 180,
        I_LINE_C_HARM_3 = 181,
        I_LINE_C_HARM_5 = 182,
        I_LINE_C_HARM_7 = 183,
        I_LINE_C_HARM_11 = 184,
        I_LINE_C_HARM_13 = 185,
        I_LINE_C_HARM_17 = 186,
        I_LINE_C_HARM_19 = 187,
        I_LINE_C_HARM_23 = 188,
        I_LINE_C_HARM_25 = 189,

        /// <summary>
        /// These run 200 to 204 with no gap; T_AMBIENT does not start a decade.
        /// </summary>
        CNT_CLOSED = 200,
        SYS_POWER_ON = 201,
        SYS_STATUS_OK = 202,
        SYS_AT_CAPACITY = 203,


        T_AMBIENT = 204,

        STATUS_FILTER_A = 210,
        STATUS_FILTER_B = 211,
        STATUS_LINE = 212,
        STATUS_FILTER_LOAD = 213,

        /// <summary>
        /// The filter A, filter B, line, filter load order repeats at 220, 230 and 240. The
        /// writable partners at 530, 540 and 550 keep that order, so partner = RO + 310.
        /// </summary>
        STATUS_FILTER_A_ENABLE_RO = 220,
        STATUS_FILTER_B_ENABLE_RO = 221,
        STATUS_LINE_ENABLE_RO = 222,
        STATUS_FILTER_LOAD_ENABLE_RO = 223,

        STATUS_FILTER_A_RELAY_ACTION_RO = 230,
        STATUS_FILTER_B_RELAY_ACTION_RO = 231,
        STATUS_LINE_RELAY_ACTION_RO = 232,
        STATUS_FILTER_LOAD_RELAY_ACTION_RO = 233,

        STATUS_FILTER_A_CNT_ACTION_RO = 240,
        STATUS_FILTER_B_CNT_ACTION_RO = 241,
        STATUS_LINE_CNT_ACTION_RO = 242,
        STATUS_FILTER_LOAD_CNT_ACTION_RO = 243,

        /// <summary>
        /// These pair with 510, 501 and 505, so no fixed offset applies. SYS_AUTO_FAULT_RESET_RO
        /// and PARAM_ACCESS_LEVEL_RO have no like-named partner.
        /// </summary>
        SYS_CONTROL_MODE_RO = 250,
        TRACE_GO_DONE_RO = 251,
        SYS_AUTO_FAULT_RESET_RO = 252,
        CT_RATIO_RO = 253,
        PARAM_ACCESS_LEVEL_RO = 254,

        PARAM_STATE = 255,
        SYS_STATE = 256,

        CNT_STATUS = 257,

        /// <summary>
        /// Voltage comes first here, but current comes first at 520, so 260 pairs with 521 and 261
        /// with 520.
        /// </summary>
        RATED_VOLTAGE_RO = 260,
        RATED_CURRENT_RO = 261,
        RATED_FREQUENCY_RO = 262,

        /// <summary>
        /// These pair with 570 to 575 by adding 300.
        /// </summary>
        CNT_CLOSE_LOAD_THRESHOLD_RO = 270,
        CNT_CLOSE_LOAD_HYSTERESIS_RO = 271,
        CNT_CLOSE_KVAR_THRESHOLD_RO = 272,
        CNT_CLOSE_KVAR_HYSTERESIS_RO = 273,
        CNT_CLOSE_DELAY_RO = 274,
        CNT_OPEN_DELAY_RO = 275,

        /// <summary>
        /// 280 to 283 pair with 580 to 583. SYS_CNT_MIN_OFF_TIME_RO pairs with 800 instead.
        /// </summary>
        CNT_AUTO_RECLOSE_DELAY_RO = 280,
        CNT_POWER_ON_DELAY_RO = 281,
        CNT_AUTO_RECLOSE_ATTEMPTS_RO = 282,
        CNT_AUTO_RECLOSE_TIMESPAN_RO = 283,
        SYS_AUTO_RECLOSE_TIMER_RO = 284,
        SYS_CNT_MIN_OFF_TIME_RO = 285,
        SYS_CNT_MIN_OFF_TIMER = 286,

        /// <summary>
        /// These pair with 600 to 602 by adding 300; MB_SAVE_SET_FLAG has no RO partner.
        /// </summary>
        MB_SLAVE_ADDRESS_RO = 300,
        MB_BAUD_RATE_RO = 301,
        MB_PARITY_RO = 302,

        RELAY_INPUT_STATUS = 320,
        RELAY_INPUT_1_CONFIG_RO = 321,
        RELAY_INPUT_2_CONFIG_RO = 322,

        /// <summary>
        /// The index suffix descends as the value rises, and 903 to 905 repeat that order.
        /// </summary>
        SYS_SERIAL_NUM_2_RO = 350,
        SYS_SERIAL_NUM_1_RO = 351,
        SYS_SERIAL_NUM_0_RO = 352,

        SYS_NULL_STAT = 400,
        SYS_NULL_TMR = 401,
        SYS_INT_HB = 402,
        SYS_BG_HB = 403,
        SYS_MAG_CAL_STATUS = 404,
        /// <summary>
        /// The numbering jumps from 404 to 450.
        /// </summary>
        SYS_USAGE_MIN = 450,
        SYS_USAGE_MAX = 451,
        SYS_USAGE_AVG = 452,

        /// <summary>
        /// SYS_PEEK_n = 453 + n.
        /// </summary>
        SYS_PEEK_0 = 453,
        SYS_PEEK_1 = 454,
        SYS_PEEK_2 = 455,
        SYS_PEEK_3 = 456,
        /// <summary>
        /// The block starting at 500 holds the unsuffixed partners of most _RO members.
        /// </summary>
        PARAM_USER_CMD_REQ = 500,
        TRACE_GO_DONE = 501,

        SYS_RESET = 502,

        PARAM_KEY_A = 503,
        PARAM_KEY_B = 504,

        CT_RATIO = 505,

        SYS_CONTROL_MODE = 510,
        SYS_AUTO_CONTACTOR_CLOSE = 511,

        RATED_CURRENT = 520,
        RATED_VOLTAGE = 521,
        RATED_FREQUENCY = 522,

        STATUS_FILTER_A_ENABLE = 530,
        STATUS_FILTER_B_ENABLE = 531,
        STATUS_LINE_ENABLE = 532,
        STATUS_FILTER_LOAD_ENABLE = 533,

        STATUS_FILTER_A_RELAY_ACTION = 540,
        STATUS_FILTER_B_RELAY_ACTION = 541,
        STATUS_LINE_RELAY_ACTION = 542,
        STATUS_FILTER_LOAD_RELAY_ACTION = 543,

        STATUS_FILTER_A_CNT_ACTION = 550,
        STATUS_FILTER_B_CNT_ACTION = 551,
        STATUS_LINE_CNT_ACTION = 552,
        STATUS_FILTER_LOAD_CNT_ACTION = 553,

        CNT_CLOSE_LOAD_THRESHOLD = 570,
        CNT_CLOSE_LOAD_HYSTERESIS = 571,
        CNT_CLOSE_KVAR_THRESHOLD = 572,
        CNT_CLOSE_KVAR_HYSTERESIS = 573,
        CNT_CLOSE_DELAY = 574,
        CNT_OPEN_DELAY = 575,
        /// <summary>
        /// These two have no RO partner.
        /// </summary>
        SYS_PF_STEP_1_KVAR = 576,
        SYS_PF_STEP_2_KVAR = 577,

        CNT_AUTO_RECLOSE_DELAY = 580,
        CNT_POWER_ON_DELAY = 581,
        CNT_AUTO_RECLOSE_ATTEMPTS = 582,
        CNT_AUTO_RECLOSE_TIMESPAN = 583,

        MB_SLAVE_ADDRESS = 600,
        MB_BAUD_RATE = 601,
        MB_PARITY = 602,
        MB_SAVE_SET_FLAG = 603,

        RELAY_INPUT_1_CONFIG = 610,
        RELAY_INPUT_2_CONFIG = 611,

        /// <summary>
        /// Each fault threshold is an ONSET, CLEAR, DELAY triplet, so DELAY = ONSET + 2
        /// (V_LINE_UV_DELAY 625 = 623 + 2).
        /// </summary>
        V_LINE_OV_ONSET = 620,
        V_LINE_OV_CLEAR = 621,
        V_LINE_OV_DELAY = 622,
        V_LINE_UV_ONSET = 623,
        V_LINE_UV_CLEAR = 624,
        V_LINE_UV_DELAY = 625,

        I_LINE_OC_ONSET = 626,
        I_LINE_OC_CLEAR = 627,
        I_LINE_OC_DELAY = 628,

        I_LOAD_BALANCE_ONSET = 640,
        I_LOAD_BALANCE_CLEAR = 641,
        I_LOAD_BALANCE_DELAY = 642,
        /// <summary>
        /// A fourth member makes this group span 640 to 643.
        /// </summary>
        I_LOAD_BALANCE_MIN_CURRENT = 643,

        /// <summary>
        /// The OC, UC and BALANCE triplets start at 660, 663 and 666.
        /// </summary>
        I_TUNE_OC_ONSET= 660,
        I_TUNE_OC_CLEAR = 661,
        I_TUNE_OC_DELAY = 662,

        I_TUNE_UC_ONSET = 663,
        I_TUNE_UC_CLEAR = 664,
        I_TUNE_UC_DELAY = 665,

        I_TUNE_BALANCE_ONSET = 666,
        I_TUNE_BALANCE_CLEAR = 667,
        I_TUNE_BALANCE_DELAY = 668,

        T_AMBIENT_OT_ONSET = 680,
        T_AMBIENT_OT_CLEAR = 681,
        T_AMBIENT_OT_DELAY = 682,

        FAULT_HIGH_THD_ONSET = 690,
        FAULT_HIGH_THD_CLEAR = 691,
        FAULT_HIGH_THD_DELAY = 692,

        /// <summary>
        /// A single member with no ONSET, CLEAR or DELAY siblings.
        /// </summary>
        FAULT_PHASE_ROTATION = 693,

        SYS_MAG_CAL_ENABLE = 700,
        /// <summary>
        /// Line A, B, C come first, then tune A, B, C; the same order is used at 720 and 860.
        /// </summary>
        SYS_I_LINE_CAL_A = 710,
        SYS_I_LINE_CAL_B = 711,
        SYS_I_LINE_CAL_C = 712,
        SYS_I_TUNE_CAL_A = 713,
        SYS_I_TUNE_CAL_B = 714,
        SYS_I_TUNE_CAL_C = 715,
        SYS_MAG_CAL_TOL = 716,

        I_LINE_EST_A_SCALAR = 720,
        I_LINE_EST_B_SCALAR = 721,
        I_LINE_EST_C_SCALAR = 722,
        I_TUNE_EST_A_SCALAR = 723,
        I_TUNE_EST_B_SCALAR = 724,
        I_TUNE_EST_C_SCALAR = 725,
        /// <summary>
        /// Only V_LINE lists phase B, so the other pairs take two slots each and the values stay
        /// consecutive up to 741.
        /// </summary>
        V_LINE_SCALAR_A = 730,
        V_LINE_SCALAR_B = 731,
        V_LINE_SCALAR_C = 732,
        V_LOAD_SCALAR_A = 733,
        V_LOAD_SCALAR_C = 734,
        V_TRAP_SCALAR_A = 735,
        V_TRAP_SCALAR_C = 736,
        I_LINE_SCALAR_A = 737,
        I_LINE_SCALAR_C = 738,
        I_TUNE_SCALAR_A = 739,
        I_TUNE_SCALAR_C = 740,
        T_AMBIENT_SCALAR = 741,
        V_LINE_RMS_SCALAR = 750,
        V_LOAD_RMS_SCALAR = 751,
        I_LINE_RMS_SCALAR = 752,
        I_LOAD_RMS_SCALAR = 753,

        SYS_CNT_MIN_OFF_TIME = 800,
        I_TUNE_TAP_GAIN = 801,

        V_THD_SCALAR = 802,
        I_THD_SCALAR = 803,
        V_THD_OFFSET = 804,
        I_THD_OFFSET = 805,

        SYS_NULL_EN = 820,

        /// <summary>
        /// The V_DIFF offsets at 837 to 842 map to the scalars at 850 to 855 by adding 13.
        /// </summary>
        V_LINE_A_OFFSET = 830,
        V_LINE_B_OFFSET = 831,
        V_LINE_C_OFFSET = 832,
        V_LOAD_A_OFFSET = 833,
        V_LOAD_C_OFFSET = 834,
        V_TUNE_A_OFFSET = 835,
        V_TUNE_C_OFFSET = 836,
        V_DIFF_LINE_A_OFFSET = 837,
        V_DIFF_LINE_B_OFFSET = 838,
        V_DIFF_LINE_C_OFFSET = 839,
        V_DIFF_TUNE_A_OFFSET = 840,
        V_DIFF_TUNE_B_OFFSET = 841,
        V_DIFF_TUNE_C_OFFSET = 842,
        I_LINE_A_OFFSET = 843,
        I_LINE_C_OFFSET = 844,
        I_LOAD_A_OFFSET = 845,
        I_LOAD_C_OFFSET = 846,
        T_AMBIENT_OFFSET = 847,

        V_DIFF_LINE_A_SCALAR = 850,
        V_DIFF_LINE_B_SCALAR = 851,
        V_DIFF_LINE_C_SCALAR = 852,
        V_DIFF_TUNE_A_SCALAR = 853,
        V_DIFF_TUNE_B_SCALAR = 854,
        V_DIFF_TUNE_C_SCALAR = 855,

        /// <summary>
        /// Each member sits 140 above its EST scalar (720 + 140 = 860).
        /// </summary>
        I_LINE_EST_A_INT_DECAY = 860,
        I_LINE_EST_B_INT_DECAY = 861,
        I_LINE_EST_C_INT_DECAY = 862,
        I_TUNE_EST_A_INT_DECAY = 863,
        I_TUNE_EST_B_INT_DECAY = 864,
        I_TUNE_EST_C_INT_DECAY = 865,

        /// <summary>
        /// Each phase takes two slots with SIN first, so I_TUNE_EST_B_COS_NULL = 870 + 2*4 + 1 =
        /// 879.
        /// </summary>
        I_LINE_EST_A_SIN_NULL = 870,
        I_LINE_EST_A_COS_NULL = 871,
        I_LINE_EST_B_SIN_NULL = 872,
        I_LINE_EST_B_COS_NULL = 873,
        I_LINE_EST_C_SIN_NULL = 874,
        I_LINE_EST_C_COS_NULL = 875,
        I_TUNE_EST_A_SIN_NULL = 876,
        I_TUNE_EST_A_COS_NULL = 877,
        I_TUNE_EST_B_SIN_NULL = 878,
        I_TUNE_EST_B_COS_NULL = 879,
        I_TUNE_EST_C_SIN_NULL = 880,
        I_TUNE_EST_C_COS_NULL = 881,

        BOOTLOADER_START = 900,

        SYS_CPU_THRESHOLD = 901,
        DSP_MODEL_NUM = 902,
        SYS_SERIAL_NUM_2 = 903,
        SYS_SERIAL_NUM_1 = 904,
        SYS_SERIAL_NUM_0 = 905,

        /// <summary>
        /// SYS_POKE_n = 950 + n and SYS_PEEK_ADDR_n = 954 + n.
        /// </summary>
        SYS_POKE_0 = 950,
        SYS_POKE_1 = 951,
        SYS_POKE_2 = 952,
        SYS_POKE_3 = 953,
        SYS_PEEK_ADDR_0 = 954,
        SYS_PEEK_ADDR_1 = 955,
        SYS_PEEK_ADDR_2 = 956,
        /// <summary>
        /// 957 is the highest value in the enum.
        /// </summary>
        SYS_PEEK_ADDR_3 = 957


    }
}
