/*
 * Gives the death-match screen its own model type to locate with FindObjectOfType.
 */
using UnityEngine;

public class UIStaticsticsDeathModel : UIStaticsticsBaseModel
{}
