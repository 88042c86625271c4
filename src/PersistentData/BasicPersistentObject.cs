/*
 * Extends PersistentObject to store the object's name, world position, local scale and Euler
 * rotation as strings in data on save, and to parse them back on load.
 */
using UnityEngine;

namespace PersistentData {
public class BasicPersistentObject : PersistentObject {
	

	
	public override void OnSave() {
        // The base call creates data when it is still null, so the writes below always have a
        // dictionary.
        base.OnSave();
        data["name"] = this.gameObject.name;
        data["transformPositionX"] = this.transform.position.x.ToString();
        data["transformPositionY"] = this.transform.position.y.ToString();
        data["transformPositionZ"] = this.transform.position.z.ToString();

        data["transformScaleX"] = this.transform.localScale.x.ToString();
        data["transformScaleY"] = this.transform.localScale.y.ToString();
        data["transformScaleZ"] = this.transform.localScale.z.ToString();

        data["transformRotationX"] = this.transform.eulerAngles.x.ToString();
        data["transformRotationY"] = this.transform.eulerAngles.y.ToString();
        data["transformRotationZ"] = this.transform.eulerAngles.z.ToString();
    }
	
	public override void OnLoad() {
		base.OnLoad();

        // Every key written by OnSave must be present, or the lookups below throw.
        this.gameObject.name = data["name"];

        // For example, the stored strings "1.5", "0" and "-2" rebuild the position (1.5, 0, -2).
        Vector3 pos = new Vector3(float.Parse(data["transformPositionX"]), float.Parse(data["transformPositionY"]), float.Parse(data["transformPositionZ"]));
        this.transform.position = pos;

        Vector3 scale = new Vector3(float.Parse(data["transformScaleX"]), float.Parse(data["transformScaleY"]), float.Parse(data["transformScaleZ"]));
        this.transform.localScale = scale;

        Vector3 rotation = new Vector3(float.Parse(data["transformRotationX"]), float.Parse(data["transformRotationY"]), float.Parse(data["transformRotationZ"]));
        this.transform.eulerAngles = rotation;
	}
	
}
}
