using System;
using System.Collections.Generic;

namespace DALRONO.TORMEREX.BusinessLogic.Models
{
    /// <summary>
    /// One warning or error of a design: its number, text, key and the names of the inputs it
    /// concerns.
    /// </summary>
    [Serializable]
    public class Warnings
    {
        public int Number { get; set; }
        public string Value { get; set; }
        public string Key { get; set; }
        public List<string> Errorparamters { get; set; }
    }
}
