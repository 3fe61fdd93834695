/*
 * Pairs a name string with a value string; the parameterless constructor leaves both null.
 */
namespace jalrara
{
    public class NameValue
    {
        public string Name;
        public string Value;
        public NameValue()
        {
            Name = null;
            Value = null;
        }
        public NameValue(string name, string value)
        {
            Name = name;
            Value = value;
        }
    }
}
