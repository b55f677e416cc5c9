using System;
using System.Runtime.CompilerServices;

namespace ExtCore
{
    // * This was created to explore the potential viability of the strategy to use optional_args in
    //   order to extend the API of ExtCore

    public class ExtCore_EventHandler_Experimental
    {
      public                 ExtCore_Context context;
      public System.EventHandler ActualEventHandler;

      public ExtCore_EventHandler_Experimental(ExtCore_Context context)
        {
            this.context = context;
        }

      public void Register(System.EventHandler eventhandler)
      {
          // Delegate combination: registering the same handler twice makes it run twice per
          // invoke, and a null handler leaves the list unchanged.
          ActualEventHandler += eventhandler;
      }
    }
}
