using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// A row of the Project table.
    /// </summary>
    public class Project
    {
        public int ProjectID { get; set; }
        public string ProjectName { get; set; }

        public static IList<Project> LoadManyWithConditions(string conditions)
        {
            return Entity.LoadMany("Project", conditions, r => new Project { ProjectID = (int)r["ProjectID"], ProjectName = r["ProjectName"] as string });
        }
    }
}
