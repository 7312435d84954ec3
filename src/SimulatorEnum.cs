namespace MissionReport
{
    /// <summary>
    /// This enumaration contains all simulators that we support
    /// </summary>
    public enum SIMULATOR
    {
        /// <summary>
        /// flight simulator X
        /// </summary>
        FSX,

        /// <summary>
        /// flight simulator X Steam Edition
        /// </summary>
        FSX_SE,

        /// <summary>
        /// flight sim world
        /// </summary>
        FSW,

        /// <summary>
        /// prepar3d V1
        /// </summary>
        P3DV1,

        /// <summary>
        /// prepar3d V2
        /// </summary>
        P3DV2,

        /// <summary>
        /// prepar3d V3
        /// </summary>
        P3DV3,

        /// <summary>
        /// prepar3d V4
        /// </summary>
        P3DV4

        // you can add similators here if nessesary
        // Members carry implicit values in declaration order starting at zero, so inserting a
        // member shifts every later value. Any stored or compared numeric values would then point
        // to different simulators.
    }

}
