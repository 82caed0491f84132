using System;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    /// <summary>
    /// A profession the user picks in the profile; ID 1 stands for no choice.
    /// </summary>
    [Serializable]
    public class UserProfession
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string EngName { get; set; }

        public override string ToString() => Name;
    }
}
