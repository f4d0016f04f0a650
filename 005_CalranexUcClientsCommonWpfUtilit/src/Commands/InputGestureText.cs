namespace Calranex.Uc.Clients.Common.WpfUtilities.Commands
{
    /// <summary>
    /// Resource keys of the input gesture texts bound to commands.
    /// </summary>
    public static class InputGestureText
    {
        public const string ChangeDefualtNumber = "Calranex.Uc.Clients.Common.WpfUtilities.Command.InputGestureText.ChangeDefaultNumber";
    }
}
