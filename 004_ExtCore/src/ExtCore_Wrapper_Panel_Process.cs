/*
 * Forwards progress calls for three parallel tracks: an unsuffixed one, Overall and Phase. Each
 * track offers step, text, maximum and value. Every public method only calls its matching delegate
 * field, so this object keeps no progress state; the values live wherever the delegates point.
 * Each delegate must be assigned before its method is used, because an unassigned one makes that
 * method throw NullReferenceException.
 */
using System;


namespace ExtCore
{

public class ExtCore_Wrapper_Panel_Process : ExtCore_Wrapper
{

/// <summary>
/// Exposes the context already held by ExtCore_Wrapper under a public name; nothing extra is
/// stored.
/// </summary>
public ExtCore_Context context { get { return base.context; } }

/// <summary>
/// Each public method with the same name minus the underscore invokes one of these twelve fields. A
/// field left null fails only when its own method is called.
/// </summary>
public ExtCore_Delegate_NoParms _Step;
public ExtCore_Delegate_NoParms _StepOverall;
public ExtCore_Delegate_NoParms _StepPhase;
public ExtCore_Delegate_SetText _SetText;
public ExtCore_Delegate_SetText _SetTextOverall;
public ExtCore_Delegate_SetText _SetTextPhase;
public ExtCore_Delegate_Integer _SetMaximum;
public ExtCore_Delegate_Integer _SetMaximumOverall;
public ExtCore_Delegate_Integer _SetMaximumPhase;
public ExtCore_Delegate_Integer _SetValue;
public ExtCore_Delegate_Integer _SetValueOverall;
public ExtCore_Delegate_Integer _SetValuePhase;

////////////////////////
public ExtCore_Wrapper_Panel_Process(ExtCore_Context context) : base(context)
{

}

////////////////////////
public void SetMaximum(int intMax)
{
        _SetMaximum(intMax);
}

////////////////////////
public void SetMaximumOverall(int intMax)
{
        _SetMaximumOverall(intMax);
}

////////////////////////
public void SetMaximumPhase(int intMax)
{
        _SetMaximumPhase(intMax);
}

////////////////////////
public void SetText(String strText)
{
        _SetText(strText);
}

////////////////////////
public void SetTextOverall(String strText)
{
        _SetTextOverall(strText);
}

////////////////////////
public void SetTextPhase(String strText)
{
        _SetTextPhase(strText);
}

////////////////////////
public void SetValue(int intValue)
{
        _SetValue(intValue);
}

////////////////////////
public void SetValueOverall(int intValue)
{
        _SetValueOverall(intValue);
}

////////////////////////
public void SetValuePhase(int intValue)
{
        _SetValuePhase(intValue);
}

////////////////////////
public void Step()
{
        _Step();
}

////////////////////////
public void StepOverall()
{
        _StepOverall();
}

////////////////////////
public void StepPhase()
{
        _StepPhase();
}
}
}
