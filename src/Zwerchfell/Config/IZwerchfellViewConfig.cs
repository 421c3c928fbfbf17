/*
 * Extends IConfig with read-only double ratios for size (margin, size) and shape (contraction,
 * expansion, control), plus a stroke thickness.
 */
namespace Zwerchfell.Config
{
    public interface IZwerchfellViewConfig : IConfig
    {

        #region Size ratios
        
        double MarginRatio { get; }

        double SizeRatio { get; }

        #endregion

        #region Shape ratios

        double ContractionRatio { get; }

        double ExpansionRatio { get; }

        double ControlRatio { get; }
        
        #endregion

        #region Other

        /// <summary>
        /// The only settable member of this contract; all the ratios above are read-only.
        /// </summary>
        int StrokeThickness { get; set; }
        
        #endregion

    }

}
