/*
 * Declares an empty, sealed MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK.Exporters
{
	public sealed class DontExportTag : MonoBehaviour
	{
	}
}
