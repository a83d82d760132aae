// Stand-in for the ControlFreak2 touch-input plug-in: there is no touch screen here, so no touch
// button is ever held.
namespace ControlFreak2
{
    public static class CF2Input
    {
        public static bool GetButton(string buttonName)
        {
            return false;
        }
    }
}
