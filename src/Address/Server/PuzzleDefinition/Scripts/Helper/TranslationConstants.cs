/// <summary>
/// Collects translation keys as string constants: numbered dummy texts, dummy texts named after
/// character sets, a test key and generic time keys. Because each is const, its value is compiled
/// into every caller, so changing a value needs dependent code to be rebuilt.
/// </summary>
public static class TranslationConstants
{
    public const string DummyText1 = "dummytext_1";
    public const string DummyText2 = "dummytext_2";
    public const string DummyText3 = "dummytext_3";
    public const string DummyText4 = "dummytext_4";
    public const string DummyText5 = "dummytext_5";

    public const string DummyTextBaseLatin = "dummytext_base_latin";
    public const string DummyTextLatin1 = "dummytext_latin1";
    public const string DummyTextExtensionA = "dummytext_latinExtensionA";
    public const string DummyTextExtensionB = "dummytext_latnExtensionB";
    public const string DummyTextCyrillic = "dummytext_cyrillic";
    public const string DummyTextGreek = "dummytext_greek";

    public const string TestKeyPZO = "test_key_PZO";

    public const string GenericTimeT1D = "generic_time_t1_d";
    public const string GenericTimeT1H = "generic_time_t1_h";
    public const string GenericTimeT1M = "generic_time_t1_m";
    public const string GenericTimeT1S = "generic_time_t1_s";
    public const string GenericTimeT2M = "generic_time_t2_m";
    public const string GenericTimeT2H = "generic_time_t2_h";
    public const string GenericTimeT2D = "generic_time_t2_d";
    public const string GenericTimeT3D = "generic_time_t3_d";
    public const string GenericTimeT3H = "generic_time_t3_h";
    public const string GenericTimeT4D = "generic_time_t4_d";

    /// <summary>
    /// Refers to DummyText2, so it equals "dummytext_2" and follows any change to that constant.
    /// </summary>
    public const string TestTranslation = DummyText2;
}
