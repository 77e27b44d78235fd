/*
 * Carries a login request's Code, integer Type and QQAccessToken.
 */
namespace com.avalon.entity
{
    public class LoginEntity
    {
        public string Code { get; set; }
        public int Type { get; set; }
        public string QQAccessToken { get; set; }
    }
}
