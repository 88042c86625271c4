/*
 * Reuses DetectDesamassar's up-and-down stroke counting unchanged, as its own component.
 */
using UnityEngine;

public class DetectPentear : DetectDesamassar {
}
