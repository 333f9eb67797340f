using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// A row of the User table.
    /// </summary>
    public class User
    {
        public int UserID { get; set; }
        public string LoginName { get; set; }

        public static IList<User> LoadManyWithConditions(string conditions)
        {
            return Entity.LoadMany("User", conditions, r => new User { UserID = (int)r["UserID"], LoginName = r["LoginName"] as string });
        }
    }
}
