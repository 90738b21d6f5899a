using System.IO;
using UnityEngine;
using LWF;

/// <summary>
/// This is sample class of LWFObject.
/// </summary>
[ExecuteInEditMode()]
public class LWFSampleObject : LWFObject {

	void Start() {
		var path = Path.GetDirectoryName(lwfName);
		// Load expects the directory prefix to end in a slash, or be empty.
		if (path.Length > 0) path += "/";
		if (Application.isEditor)
		    UseDrawMeshRenderer();
		Load(lwfName, path, string.Empty, 0f, 1f);
	}
}
