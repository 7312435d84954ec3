namespace MissionReport
{
    /// <summary>
    /// This class contains the settings of the current profile
    /// </summary>
    public class Profile
    {
        /// <summary>
        /// Lazily created by Instance() on first call, so every caller shares the same settings
        /// object for the process lifetime. Creation is not guarded by a lock, so two threads
        /// calling Instance() at once could each build a separate object.
        /// </summary>
        private static Profile instance = null;

        /// <summary>
        /// version string that should be presented to user on about form
        /// </summary>
        public string versionStr { set; get; }

        /// <summary>
        /// path to a folder that contains all missions that we need to scan
        /// </summary>
        public string SourcePath { set; get; }

        /// <summary>
        /// path to a folder which will contains the output html files
        /// </summary>
        public string TargetPath { set; get; }

        /// <summary>
        /// if true scripts that creates output html files will render mission description
        /// </summary>
        public bool WriteDescription { set; get; }

        /// <summary>
        /// if true scripts that creates output html files will render aircraft used in the mission
        /// </summary>
        public bool WriteAircraft { set; get; }

        /// <summary>
        /// if true scripts that creates output html files will render mission version
        /// </summary>
        public bool WriteMissionVersion { set; get; }

        /// <summary>
        /// if true scripts that creates output html files will render simulator version that this mission was made for
        /// </summary>
        public bool WriteSimulatorVersion { set; get; }

        /// <summary>
        /// if true scripts that creates output html files will render path of the mission
        /// </summary>
        public bool WritePath { set; get; }

        /// <summary>
        /// if true scripts that creates output html files will render image of the mission
        /// </summary>
        public bool WriteImage { set; get; }

        /// <summary>
        /// if true scripts that creates output html files will render horizontal lines between categories
        /// </summary>
        public bool WriteDivider { set; get; }

        /// <summary>
        /// if true scripts that creates output html files will render category titles as bold
        /// </summary>
        public bool WriteCatBold { set; get; }

        /// <summary>
        /// if true scripts that creates output html files will render title titles as bold
        /// </summary>
        public bool WriteTitleBold { set; get; }

        /// <summary>
        /// This is a private singleton constructor
        /// </summary>
        private Profile()
        {
            // initialize the oject properties
            this.SourcePath = "";
            // Empty paths mean no folder has been chosen yet; the paths start as empty strings
            // rather than null, so string calls on them don't throw before the user picks a
            // folder. versionStr is not set here and stays null until assigned.
            this.TargetPath = "";
            // Every render option starts enabled, so a fresh profile reports all mission details
            // until the user turns some off.
            this.WriteDescription = true;
            this.WriteAircraft = true;
            this.WriteMissionVersion = true;
            this.WriteSimulatorVersion = true;
            this.WritePath = true;
            this.WriteImage = true;
            this.WriteDivider = true;
            this.WriteCatBold = true;
            this.WriteTitleBold = true;
        }

        /// <summary>
        /// It returns current instance of Profile.
        /// If a new instance is required it constructs it.
        /// </summary>
        /// <returns>Profile</returns>
        public static Profile Instance()
        {
            // if we don't have an instance yet we create one
            if (instance == null)
            {
                // contruct a new profile object
                instance = new Profile();
            }

            // return current instance
            return instance;
        }
    }
}
