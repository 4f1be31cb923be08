/*
 * Returns the member names of an enum type in sorted order, throwing ArgumentException for null or
 * for a type that is not an enum.
 */
using System;

namespace Device.Base.Helpers
{
    public class GetSortedEnumNames
    {
        public GetSortedEnumNames()
        {
        }

        public string[] GetNames(Type enumType)
        {
            if (enumType != null)
            {
                if (enumType.BaseType != null)
                {
                    // The test compares the base type's name with "Enum", which enum types satisfy
                    // since they derive from System.Enum.
                    if (enumType.BaseType.Name == "Enum")
                    {
                        string[] enumValues = Enum.GetNames(enumType);
                        // sorting
                        Array.Sort(enumValues);
                        return enumValues;
                    }
                }
                    
            }
            // will not be the case, but if true, exception will be thrown
            throw new ArgumentException("enumType must be of type 'Enum'");
        }
    }
}
