/*
 * Pairs a folder to search for scenarios with whether it came from an add-on.xml component; the
 * one-argument constructor sets that flag to false.
 */
namespace MissionReport
{
    public class AssetPath
    {
        public string folder;
        public bool isAddonXml;

        public AssetPath(string folder)
        {
            this.folder = folder;
            this.isAddonXml = false;
        }
        public AssetPath(string folder, bool isAddonXml)
        {
            this.folder = folder;
            this.isAddonXml = isAddonXml;
        }
    }
}
