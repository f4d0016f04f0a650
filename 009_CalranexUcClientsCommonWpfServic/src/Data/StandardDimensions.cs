using System;

namespace Calranex.Uc.Clients.Common.WpfServicesClient.Data
{
    /// <summary>
    /// This class contains predfined dimensions
    /// </summary>
   public static class StandardDimensions
    {
        /// <summary>
        /// Empty dimension 0x0.
        /// </summary>
        public static Dimensions EmptyDimension = new Dimensions(0, 0);
        /// <summary>
        /// Quarter Common Intermediate Format (QCIF) is a videoconferencing format. It is the quarter size of CIF.
        /// </summary>
        public static Dimensions QCIF = new Dimensions(144, 176);
        /// <summary>
        /// Common Intermediate Format (CIF) is a videoconferencing format that defines the frame size for video images.
        /// </summary>
        public static Dimensions CIF = new Dimensions(288, 352);
        /// <summary>
        /// Video Graphics Array (VGA) is a video display standard.
        /// </summary>
        public static Dimensions VGA = new Dimensions(480, 640);
        /// <summary>
        /// 4CIF is one of the videoconferencing formats that is 4 times the size of CIF.
        /// </summary>
        public static Dimensions FOURCIF = new Dimensions(576, 704);
        /// <summary>
        /// HD(The High definition resolution) is 720p.
        /// </summary>
        public static Dimensions HD = new Dimensions(720, 1280);
    }
}
