using System;

// Rows of the base database (CacheUI.Instance.VBMBaseName), App_Data/VBMBase.sql
namespace VBM.Repository.VBMBase
{
    public class User
    {
        public int ID_User { get; set; }
        public string UserName { get; set; }
        [Newtonsoft.Json.JsonIgnore]
        public string Password { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Description { get; set; }
        public int ID_Language { get; set; }
        public int ID_Department { get; set; }
        public int? ID_Partner { get; set; }
        public bool Sex { get; set; }
        public string Position { get; set; }
        public string Phone { get; set; }
        public string PhoneNetwork { get; set; }
        public DateTime WorkDate { get; set; }
    }

    public class Companie
    {
        public int ID_Company { get; set; }
        public string Name { get; set; }
        public string Db_Name { get; set; }
        public string ShortName { get; set; }
        public string Description { get; set; }
    }

    public class Language
    {
        public int ID_Language { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string Description { get; set; }
    }
}
