// A plain stand-in for the LWF animation player, a renderer that can't be had here: Load only writes
// which movie it would show and where its textures would come from.
using UnityEngine;

namespace LWF
{
	public class LWFObject : MonoBehaviour
	{
		public string lwfName;

		public void UseDrawMeshRenderer() { }

		public void Load(string path, string texturePrefix, string fontPrefix, float zOffset, float zRate)
		{
			Debug.Log("LWF shows " + path + " with textures from \"" + texturePrefix + "\"");
		}
	}
}
