/*
 * Holds one user's record: a number, an ID, a password and an integer authority level.
 */
namespace NorroBex.Infrastructure.Entity.UserManager
{
    public class UserInfo
    {
        public int UniqueNumber { get; set; }
        public string UserId { get; set; }
        public string Password { get; set; }
        public int UserAuthority { get; set; }
    }
}
