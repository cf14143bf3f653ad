/*
 * Serializable pair of strings: a name and a value.
 */
using System;

namespace BraneNor.CrossPromo
{
    [Serializable]
    public class CrossPromoAttribute
    {
        public string name;

        public string value;
    }
}
