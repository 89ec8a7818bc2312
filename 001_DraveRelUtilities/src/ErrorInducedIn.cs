namespace DraveRel.Utilities
{
    public enum ErrorInducedIn
    {
		/// <summary>
		/// TillDate is 0 and each later value goes up by one, so new entries are appended with the
		/// next number, 20.
		/// </summary>
		TillDate = 0,
        R6_2018 = 1,
        R7_2018 = 2,
        R8_2018 = 3,
        R9_2018 = 4,
        R10_2018 = 5,
        R11_2018 = 6,
		R1_2019 = 7,
		R2_2019 = 8,
        R3_2019 = 9,
        R4_2019 = 10,
        R5_2019 = 11,
        R6_2019 = 12,
        R7_2019 = 13,
        R8_2019 = 14,
		R9_2019 = 15,
		R10_2019 = 16,
        R11_2019 = 17,
        R12_2019 = 18,
        R19_2020 = 19
    }
}
