/*
 * Holds shared constants for the module: API result codes, the region and resource names, the open
 * mode, and the graph width.
 */
namespace NorroBex.Modules.LifeAssessment
{
    internal static class LifeAssessmentCommon
    {
        #region API response definition

        /// <summary>
        /// Success is positive 1 and both failures are negative, so a result's sign alone separates
        /// success from failure.
        /// </summary>
        public const long YE_OK = 0x0001;
        public const long YE_NG = -0x0001;
        public const long YE_API_ERROR = -0x0002;

        #endregion

        #region Region and resource definition
        public const string REGION_PANEL = "LifeAssessmentPanelRegion";
        /// <summary>
        /// This is a resource base name in the form ResourceManager takes: the namespace followed
        /// by the resource class name.
        /// </summary>
        public const string RESOURCE_NAME = "NorroBex.Modules.LifeAssessment.Properties.Resources"; 
        #endregion

        #region View Open Mode
        public const int OPEN_MODE_USUALLY = 0;
        #endregion

        #region Convert
        /// <summary>
        /// This matches the private constant in LifeGraphWidthConverter, which keeps its own copy
        /// rather than reading this one.
        /// </summary>
        public const int LifeGraphMaxWidth = 150;
        #endregion
    }
}
