/*
 * Button whose press animation scales the Flags child found during validation instead of the
 * button itself.
 */
using Hello.Validation;
using UnityEngine;

public class TeamButton : SimpleButton {

    private Transform _flag;

    protected override void OnValidateComponent(ValidationResultHandler pResultHandler)
    {
        base.OnValidateComponent(pResultHandler);
        _flag = GetElement<Transform>("*/Flags");
    }

    protected override Transform animationTarget
    {
        get { return _flag; }
    }
}
