namespace AgencySystem.TestingPage
{
    /// <summary>
    /// Shared between the testing page and DatabaseLayout: while the flag is on, DatabaseLayout keeps
    /// the text of a connection failure here so that the testing page can show it.
    /// </summary>
    public static class TestPageVariable
    {
        public static bool UseTestPageVariable { get; set; }
        public static string ResultForTestPageVariable { get; set; }
    }
}
