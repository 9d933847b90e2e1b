/*
 * Placeholder controller adapter that reports "NoSource" and builds a fresh ControllerInfo for
 * each side on every property read.
 */
namespace OBDALIO.Unity.SDK.ControllerAdapters
{
    public class EmptyControllerAdapter : IControllerAdapter
    {
        public string SourceDevice => "NoSource";
        public ControllerInfo LeftControllerInfo => new ControllerInfo(ControllerType.LeftController);
        public ControllerInfo RightControllerInfo => new ControllerInfo(ControllerType.RightController);
    }
}
