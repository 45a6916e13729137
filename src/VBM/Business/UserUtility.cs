using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Dapper;
using VBM.Repository;
using VBM.Repository.VBMBase;

namespace VBM.Base.Business.MaintainUser
{
    /// <summary>
    /// Users of the base database.
    /// </summary>
    public static class UserUtility
    {
        /// <summary>
        /// The SHA-1 of the password's UTF-8 bytes in lowercase hex: the form in which passwords are stored and looked up.
        /// </summary>
        public static string CryptographyPasswordGetSha1(string password)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                return string.Concat(sha1.ComputeHash(Encoding.UTF8.GetBytes(password)).Select(b => b.ToString("x2")));
            }
        }

        public static User GetUserbyUserId(int id)
        {
            using (var db = VBMDatabase.Base())
            {
                return VBMDatabase.Get<User>(db, id);
            }
        }

        /// <returns>the user, or null when no user has that user name and (hashed) password</returns>
        public static User GetUserByUsernameAndPassword(string username, string password)
        {
            using (var db = VBMDatabase.Base())
            {
                return db.QueryFirstOrDefault<User>(
                    "SELECT * FROM \"User\" WHERE \"UserName\" = @username AND \"Password\" = @password", new { username, password });
            }
        }

        /// <summary>
        /// Inserts the user when ID_User is 0, else updates that user; partner 0 is stored as no partner.
        /// </summary>
        /// <returns>the user's id</returns>
        public static int AddEditUser(User user)
        {
            if (user.ID_Partner == 0) user.ID_Partner = null;
            using (var db = VBMDatabase.Base())
            {
                return VBMDatabase.Save(db, user);
            }
        }

        public static List<User> GetAllUsersByPartnerID(int partnerId)
        {
            using (var db = VBMDatabase.Base())
            {
                return db.Query<User>(
                    "SELECT * FROM \"User\" WHERE \"ID_Partner\" = @partnerId ORDER BY \"ID_User\"", new { partnerId }).ToList();
            }
        }
    }
}
