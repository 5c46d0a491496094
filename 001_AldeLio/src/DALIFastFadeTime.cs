/*
 * Fast fade times coded 0 to 27, with Unknown at 255; a suffix repeats the code, and unsuffixed
 * names sit at 4, 8, 12, 16, 20, 24 and 27.
 */
namespace AldeLio {
	internal enum DALIFastFadeTime {
		Disabled = 0,
		T100ms_1 = 1,
		T100ms_2 = 2,
		T100ms_3 = 3,
		T100ms = 4,
		T100ms_5 = 5,
		T200ms_6 = 6,
		T200ms_7 = 7,
		T200ms = 8,
		T200ms_9 = 9,
		T300ms_10 = 10,
		T300ms_11 = 11,
		T300ms = 12,
		T300ms_13 = 13,
		T400ms_14 = 14,
		T400ms_15 = 15,
		T400ms = 16,
		T400ms_17 = 17,
		T500ms_18 = 18,
		T500ms_19 = 19,
		T500ms = 20,
		T500ms_21 = 21,
		T600ms_22 = 22,
		T600ms_23 = 23,
		T600ms = 24,
		T600ms_25 = 25,
		T700ms_26 = 26,
		T700ms = 27,
		Unknown = 255
	}
}
