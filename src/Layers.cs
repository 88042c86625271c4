/// <summary>
/// Layer numbers used by the scripts. LOADING is the layer of the Amy carried over to the next
/// scene.
/// </summary>
public enum Layers {
	LOADING = 8
}
