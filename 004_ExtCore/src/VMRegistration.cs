using System;

namespace ExtCore
{
///<summary>VMRegistration pairs a screen name with its view model type</summary>
public class VMRegistration
{
    //////////////////////////////////////////////

    // Properties and fields 
    public string Name;
    /// <summary>
    /// The type the screen name maps to.
    /// </summary>
    public Type ViewModelType;
    
    //////////////////////////////////////////////
}
}
