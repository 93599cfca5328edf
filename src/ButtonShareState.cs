public enum ButtonShareState
{
    isClosed,
    isIcon,
    isShareWindows
};
