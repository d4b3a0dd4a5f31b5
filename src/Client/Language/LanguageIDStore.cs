/*
 * Keys for language strings. General texts and name fields use keys equal to their constant names.
 * Job titles and name prefixes use numbered keys instead, and only the constant names say what
 * each number is for. The string value, not the constant's name or its position in the list, is
 * what identifies the text.
 */
namespace PELDEBEX.Client.Language
{
    public static class LanguageIDStore
    {
        /// <summary>
        /// For these general and name-field keys, the value equals the constant's own name.
        /// </summary>
        public const string ID_INFORMATION = "ID_INFORMATION";
        public const string ID_ADD_MULTIPLE_PARAMETERS = "ID_ADD_MULTIPLE_PARAMETERS";

        public const string ID_PREFIX = "ID_PREFIX";
        public const string ID_FIRST_NAME = "ID_FIRST_NAME";
        public const string ID_MIDDLE_NAME = "ID_MIDDLE_NAME";
        public const string ID_LAST_NAME = "ID_LAST_NAME";
        public const string ID_SECOND_NAME = "ID_SECOND_NAME";
        public const string ID_JOB_TITLE = "ID_JOB_TITLE";

        /// <summary>
        /// Job title keys run from ID_JOB_TITLE_1 to ID_JOB_TITLE_16 without gaps. They are
        /// separate from the plain ID_JOB_TITLE key above.
        /// </summary>
        public const string ID_ADMINISTRATIVE = "ID_JOB_TITLE_1";
        public const string ID_ADMINISTRATOR = "ID_JOB_TITLE_2";
        public const string ID_PRESIDENT = "ID_JOB_TITLE_3";
        public const string ID_VICE_PRESIDENT = "ID_JOB_TITLE_4";
        public const string ID_MANAGING_DIRECTOR = "ID_JOB_TITLE_5";
        public const string ID_DEPUTY_DIRECTOR = "ID_JOB_TITLE_6";
        public const string ID_DIRECTOR = "ID_JOB_TITLE_7";
        public const string ID_SENIOR_MANAGER = "ID_JOB_TITLE_8";
        public const string ID_MANAGER = "ID_JOB_TITLE_9";
        public const string ID_CHIEF_EXECUTIVE_OFFICER = "ID_JOB_TITLE_10";
        public const string ID_CHIEF_OPERATING_OFFICER = "ID_JOB_TITLE_11";
        public const string ID_CHIEF_FINANCIAL_OFFICER = "ID_JOB_TITLE_12";
        public const string ID_CHIEF_TECHNOLOGY_OFFICER = "ID_JOB_TITLE_13";
        public const string ID_CLERK = "ID_JOB_TITLE_14";
        public const string ID_HEAD_OF_DEPARTMENT = "ID_JOB_TITLE_15";
        public const string ID_CUSTOMER_SERVICE = "ID_JOB_TITLE_16";

        /// <summary>
        /// Prefix keys run from ID_PREFIX_1 to ID_PREFIX_15 without gaps. They are separate from
        /// the plain ID_PREFIX key above.
        /// </summary>
        public const string ID_MR = "ID_PREFIX_1";
        public const string ID_MRS = "ID_PREFIX_2";
        public const string ID_MS = "ID_PREFIX_3";
        public const string ID_MMES = "ID_PREFIX_4";
        public const string ID_DR = "ID_PREFIX_5";
        public const string ID_PROF = "ID_PREFIX_6";
        public const string ID_RABBI = "ID_PREFIX_7";
        public const string ID_SIR = "ID_PREFIX_8";
        public const string ID_LADY = "ID_PREFIX_9";
        public const string ID_LORD = "ID_PREFIX_10";
        public const string ID_BARON = "ID_PREFIX_11";
        public const string ID_VC = "ID_PREFIX_12";
        public const string ID_RT_HON = "ID_PREFIX_13";
        public const string ID_JUDGE = "ID_PREFIX_14";
        public const string ID_BDM = "ID_PREFIX_15";
    }
}
