/*
 * Filter name with its values as a list. Models.Requests holds a twin whose values are an array.
 */
using System.Collections.Generic;

namespace Network.Facades.EX032.Models
{
    public class Filtre
    {
        public string nomFiltre { get; set; }
        public List<string> valeurs { get; set; }
    }
}
