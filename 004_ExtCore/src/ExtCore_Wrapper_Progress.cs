/*
 * Forwards progress calls for a single track to five delegate fields, each of which must be
 * assigned before its method is used. Reset and Step(string) are the only methods that combine
 * calls; the rest pass their argument straight through.
 */
using System;

namespace ExtCore
{

public class ExtCore_Wrapper_Progress : ExtCore_Wrapper
{

public ExtCore_Context context { get { return base.context; } }

public ExtCore_Delegate_NoParms _Step;
public ExtCore_Delegate_Integer _SetStep;
public ExtCore_Delegate_SetText _SetText;
public ExtCore_Delegate_Integer _SetMaximum;
public ExtCore_Delegate_Integer _SetValue;


////////////////////////
public ExtCore_Wrapper_Progress(ExtCore_Context context) : base(context)
{

}

////////////////////////
public void Reset(int intMax)
{
// For example, Reset(0) sets a maximum of 1 and a value of 1, so value equals maximum.
if(intMax==0) intMax = 1;                   //To avoid div by 0
this.SetMaximum(intMax);
// The value restarts at 1 rather than 0.
this.SetValue(1);
}

////////////////////////
public void SetMaximum(int intMax)
{
        _SetMaximum(intMax);
}

////////////////////////
public void SetStep(int intStep)
{
        _SetStep(intStep);
}

////////////////////////
public void SetText(String strText)
{
        _SetText(strText);
}

////////////////////////
public void SetValue(int intValue)
{
        _SetValue(intValue);
}

////////////////////////
public void Step()
{
        _Step();
}

////////////////////////
public void Step(string strMessage)
{
// Steps first and then sets the text, so the message appears together with the advanced position.
Step();
SetText(strMessage);
}

////////////////////////
}
}
