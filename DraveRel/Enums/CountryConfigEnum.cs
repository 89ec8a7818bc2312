namespace DraveRel
{
    /// <summary>
    /// Keys of the country configuration (the country list's configurationDetails names and the
    /// per-country formats); callers look values up by the key's name.
    /// </summary>
    public enum CountryConfigEnum
    {
        US,
        IN,
        USA_COUNTRYID,
        DateFormat,
        DateFormat6,
        DEFAULT_DATE_FORMAT,
        DateDisplayFormat,
        EndDateFormat,
        currentDateFormat,
        morningStartDateFormat,
        CD_Date_Format,
        CD_Time_Format,
        TimeFormat,
        Time12hr,
        Time_Picker_Time_Format,
        HOUR_12_TIMER_TEXT,
        UserProfileDetailsUIConfig_DateFormat,
        CountryConfigEnumPermitExpirationDateFormat,
        CountryConfigKey_Phone_Number,
        SUPPORT_PHONE_NUMBER,
        MaxWorkHoursPerDay,
        MinShiftDuration,
        OpenOrderAssuredWorkingHour,
        DocumentExpiryReminderDays,
        DocumentNotifyDaysForDots,
        radius_maximum,
        AllowWorkflowMode,
        CANDIDATE_LOGIN_STATUS_ACCOUNT_LOCK,
        RES_FIRST_TIME_APPLICANT_PROCESS
    }
}
