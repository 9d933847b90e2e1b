/*
 * Exchanges controller state with the skeleton stream in both directions. Incoming skeletons pass
 * their controller info on to the person's character. Outgoing requests carry this device's left
 * and right controllers, each as a world matrix, an anchor-relative matrix and three button
 * states. GetControllerInfo reads the controllers from the adapter and the anchor from the active
 * person's last skeleton, then hands each side to ToRequest with that side's own pair of face
 * buttons.
 */
using OBDALIO.GRPC.CVS;
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
  public partial class SkeletonConsumer
  {
    /// <summary>
    /// Hands the controller state that came with the skeleton to the person's character, which
    /// answers GetButtonStatus from it.
    /// </summary>
    private void UpdateControllerInfo(Skeleton skeleton, Person person)
    {
      // Unity's overloaded bool test, so a person with no character, or a destroyed one, is
      // skipped.
      if (person.Character)
        person.Character.MultiControllerInfo = skeleton.MultiControllerInfo;
    }

    /// <summary>
    /// This device's controllers, from the controller adapter, for the active person.
    /// </summary>
    private MultiControllerInfoRequest GetControllerInfo()
    {
      var adapter = ControllerAdapterFactory.GetAdapter();
      var anchor = GetAnchor(ActivePerson?.LastSkeleton?.AnchorId);
      // Without an active person the request goes out with an empty skeleton id.
      return new MultiControllerInfoRequest
      {
        SkeletonId = ActivePerson?.Id ?? string.Empty,
        LeftController = ToRequest(adapter.LeftControllerInfo, anchor, ControllerButton.ButtonX, ControllerButton.ButtonY),
        RightController = ToRequest(adapter.RightControllerInfo, anchor, ControllerButton.ButtonA, ControllerButton.ButtonB),
      };
    }

    private static ControllerInfoRequest ToRequest(ControllerInfo info, Transform anchor, ControllerButton one, ControllerButton two)
    {
      // Multiplying by the anchor's worldToLocalMatrix expresses the controller pose in anchor
      // space; with no anchor, both matrices sent are the world one.
      var localToAnchor = anchor ? anchor.worldToLocalMatrix * info.LocalToWorld : info.LocalToWorld;
      var request = new ControllerInfoRequest
      {
        IsDetected = info.IsDetected,
        LocalToWorldLH = info.LocalToWorld.ToArray().ConvertToByteString(),
        LocalToAnchorLH = localToAnchor.ToArray().ConvertToByteString(),
      };
      // Buttons and ButtonStatus are parallel lists, so their orders must match: face button one,
      // face button two, trigger.
      request.Buttons.Add(new[] { one, two, ControllerButton.Trigger });
      request.ButtonStatus.Add(new[] { Status(info.ButtonOneIsPressed), Status(info.ButtonTwoIsPressed), Status(info.IndexTriggerIsPressed) });
      return request;
    }

    /// <summary>
    /// Only Pressed or Up are ever reported.
    /// </summary>
    private static ControllerButtonStatus Status(bool isPressed) => isPressed ? ControllerButtonStatus.Pressed : ControllerButtonStatus.Up;
  }
}
