// Stand-in for Vuforia's camera device: keeps the focus mode last set.
namespace Vuforia {
    public class CameraDevice {
        public enum FocusMode { FOCUS_MODE_NORMAL, FOCUS_MODE_TRIGGERAUTO }

        public static CameraDevice Instance { get; } = new CameraDevice();

        public FocusMode focusMode;

        public bool SetFocusMode(FocusMode mode) {
            focusMode = mode;
            return true;
        }
    }
}
