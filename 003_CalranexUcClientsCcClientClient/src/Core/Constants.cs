namespace Calranex.Uc.Clients.Common.Core.Constants
{
    /// <summary>
    /// Numeric constants, e.g. indexes and counts of command-line arguments.
    /// </summary>
    public static class Constants
    {
        public const int NUM_ZERO = 0;

        public const int NUM_ONE = 1;
    }
}
