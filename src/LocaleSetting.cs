/*
 * Holds per-language display data as a resource asset: the language, its font data, a font offset,
 * an icon sprite and a language code that defaults to "en".
 */
using UnityEngine;
using RenvaTra;
using RenvaTra.InCommon;
using RenvaTra.ProgrammableResource;

public class LocaleSetting : PRScriptableObject
{
    public ApplicationLanguages.Languages language;
	public tk2dFontData fontData;
    public Vector3 fontOffset = Vector3.zero;
    [SpriteProperty]
    public IconDefinition sprite;
    public string languageCode = "en";

    public override void OnGenerate(OperationResultHandler pHandler)
    {
		
    }
}
