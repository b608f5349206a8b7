/*
 * Holds an output device's index, name and description. ToString returns the description, so
 * controls listing these objects show it.
 */
namespace LanvaRia
{
    public class DeviceCS
    {
        public int index;
        public string name;
        public string description;

        public DeviceCS(int index, string name, string desc) 
        {
			this.index = index;
			this.name = name;
			this.description = desc;
        }

        public override string ToString()
        {
            return this.description;
        }
    }
}
