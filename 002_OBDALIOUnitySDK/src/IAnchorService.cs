/*
 * Declares anchor and guardian operations. Anchors are created, deleted, shown or placed by string
 * id, and their data moves as bytes. Guardian boundaries are given as float point arrays with a
 * height.
 */
using OBDALIO.Core;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace OBDALIO.Unity.SDK
{
    public interface IAnchorService
	{
        string[] AnchorIds { get; }
        string[] VisibleAnchorIds { get; }
        void Create(string id, string parentId, Vector3 position, Quaternion rotation, bool visible);
        void Delete(string id);
        void SetVisiblity(string id, bool visible);
        Task TapToPlace(string id);
		/// <summary>
		/// The returned collection yields byte arrays. A consumer reads items until the producer
		/// marks adding complete, and consuming enumeration blocks while it waits.
		/// </summary>
		BlockingCollection<byte[]> Download(string id);
        void Upload(string id, byte[] bytes);
        void SetAllVisibility(bool visible);
		void Clear();
        List<string> GetGuardianIds();
        float[] GetGuardian(string id);
        bool CreateGuardian(string id, float[] points, float height);
        bool DestroyGuardian(string id);
        bool ClearGuardians();
        void ShowGuardian(string id);
        void HideGuardian(string id);
        void ShowAllGuardians();
        void HideAllGuardians();
    }
}
