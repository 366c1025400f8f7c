namespace KeywordAnalyzer
{
    /// <summary>
    /// What is known of the captcha answer: GAdwords sets Wrong when the site shows a new captcha.
    /// </summary>
    public enum CaptchaState
    {
        None,
        Wrong
    }
}
