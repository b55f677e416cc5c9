/*
 * Abstract base for panels that run a subclass's work either through ActionProcess, called
 * synchronously, or through ActionProcessAsync, awaited, behind a single process button, and that
 * can report progress in one or two progress bar and label pairs. PrepareControlButtons builds
 * Cancel and the process button, wiring the button to OnClickProcess or OnClickProcessAsync
 * depending on ProcessAsynchronously. PrepareControls_ProgressBars lays out the bars when
 * IncludeProgressBar is set. The click handlers set ProcessingActionButton and lock the buttons
 * while the work runs, then turn the returned DialogResult into a result for the form.
 * ActionCancel reads AutoProcess, IncludeProgressBar and ProcessingActionButton to decide whether
 * to raise CancelFlag or cancel at once. Progress calls come in Overall and Phase forms; the plain
 * forms are allowed only when there is no phase bar, and GetWrapperClass exposes them through
 * delegates.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms ;
using System.Drawing        ;

using ExtCore               ;

namespace ExtDeskNet
{
        public abstract class ExtDesk_Panel_Process : ExtDesk_Panel_Form, ExtCore_IProgress
        {
              /// <summary>
              /// Synchronous work run by OnClickProcess, and on activation when AutoProcess is set.
              /// From a click, it must return Abort, Cancel or OK, because OnClickProcess throws
              /// ExtCore_Exception on any other value.
              /// </summary>
              public abstract DialogResult ActionProcess
              (
                         object                  sender,
                         EventArgs               evArgs
              ) ;

              /// <summary>
              /// When true, OnActivated_User disables the process button, runs ActionProcess and
              /// calls StandardCancel without a click. ActionCancel then only raises CancelFlag.
              /// </summary>
              public bool                        AutoProcess            { get ; set ; }
              public bool                        _CancelFlag            { get ; set ; }
              /// <summary>
              /// Read-write view of _CancelFlag. ActionCancel sets it instead of closing while work
              /// is under way, and ResetForm clears it, so running ActionProcess code can poll it
              /// to stop early.
              /// </summary>
              public bool                        CancelFlag
              {
                     get
                     {
                            return _CancelFlag      ;
                     }
                     set
                     {
                            _CancelFlag             = value ;
                     }
              }

              /// <summary>
              /// Gates three things: the progress bar layout, the button locking in the click
              /// handlers, and which branch ActionCancel takes.
              /// </summary>
              public bool                        IncludeProgressBar     { get ; set ; }
              /// <summary>
              /// Adds a second "Step Progress" bar and label. When it is set, the single-bar calls
              /// SetText, SetValue, SetMaximum, SetStep, Step, Reset and Initialize throw, so
              /// callers must name Overall or Phase.
              /// </summary>
              public bool                        IncludePhaseProgressBar{ get ; set ; }
              /// <summary>
              /// Read by PrepareControlButtons, so it must be set before that call to pick
              /// OnClickProcessAsync over OnClickProcess.
              /// </summary>
              public bool                        ProcessAsynchronously  { get ; set ; }

              /// <summary>
              /// Multicast delegate that Register_ActionProcessCallback adds to.
              /// </summary>
              public ExtCore_Delegate_NoParms    EventHandler_ActionProcessCallBack{ get ; set ; }

              public ExtDesk_Button              Button_Process         { get ; set ; }
              public ExtDesk_GroupBox            GroupBox_ProgressOverall{ get ; set ; }
              public ExtDesk_GroupBox            GroupBox_ProgressStep  { get ; set ; }
              public ExtDesk_Label               Label_Overall          { get ; set ; }
              public ExtDesk_Label               Label_Phase            { get ; set ; }
              public ExtDesk_ProgressBar         ProgressBar_Overall    { get ; set ; }
              public ExtDesk_ProgressBar         ProgressBar_Phase      { get ; set ; }
              /// <summary>
              /// The default of 300 is replaced in PrepareControls_ProgressBars by the used panel
              /// width minus 30 whenever bars are included.
              /// </summary>
              public int                         ProgressBarWidth       { get ; set ; } = 300 ;
              /// <summary>
              /// Zero means the label is created at its default height; any other value is passed
              /// to CreateLabel as an explicit height.
              /// </summary>
              public int                         PhaseLabelHeight       { get ; set ; }
              public int                         OverallLabelHeight     { get ; set ; }
              /// <summary>
              /// Shown in the overall label when it is laid out and again whenever ClearOverall
              /// runs.
              /// </summary>
              public string                      InitialOverallText     { get ; set ; } = "Please press OK to proceed..." ;
              /// <summary>
              /// Used only when the phase label is created; ClearPhase resets the label to an empty
              /// string instead.
              /// </summary>
              public string                      InitialPhaseText       { get ; set ; } = "" ;
              /// <summary>
              /// Each set pairs a bar with its label. ControlSet_Phase is assigned only when
              /// IncludePhaseProgressBar is set.
              /// </summary>
              public ExtCore_ControlSet_Progress_Base ControlSet_Overall{ get ; set ; }
              public ExtCore_ControlSet_Progress_Base ControlSet_Phase  { get ; set ; }
              /// <summary>
              /// Goes through the virtual GetWrapperClass, so a subclass override decides which
              /// wrapper is returned.
              /// </summary>
              public ExtCore_Wrapper_Panel_Process WrapperClass
              {
                     get
                     {
                            return GetWrapperClass() ;
                     }
              }
              public ExtCore_Wrapper_Panel_Process _WrapperClass{ get ; set ; }
              public ExtCore_Wrapper_Progress    WrapperProgressOverall{ get ; set ; }
              public ExtCore_Wrapper_Progress    WrapperProgressPhase { get ; set ; }

              public ExtDesk_Panel_Process
              (
                        ExtCore_Context          context,
                        object                   objOwner
              ) :
              base
              (
                        context,
                        objOwner
              )
              {
                       // Same settings as the popup panel: a top-level panel form with class
                       // labels capped at 100.
                       TopLevelPanelForm = true ;
                       MaxClassLabelWidth = 100 ;
              }

              /// <summary>
              /// Four cases. In AutoProcess mode, it only raises CancelFlag. With no progress bar,
              /// it unbinds and cancels at once. With a progress bar while a click is being
              /// processed, it raises CancelFlag and leaves the form open. With a progress bar and
              /// no work running, it unbinds and cancels. The result is always 0.
              /// </summary>
              public override async Task<int> ActionCancel()
              {
                     if ( AutoProcess )
                     {
                            CancelFlag    = true ;
                            return 0 ;
                     }
                     else if ( ! IncludeProgressBar )
                     {
                            // ActionUnbind runs before StandardCancel so a subclass can detach its
                            // handlers before the form is cancelled.
                            ActionUnbind()        ;
                            StandardCancel()      ;
                            return 0              ;
                     }
                     else if ( ProcessingActionButton )
                     {
                            // Mid-run cancel: the work is not interrupted here; it stops only if
                            // the running action reads CancelFlag.
                            CancelFlag    = true ;
                            return 0 ;
                     }
                     else
                     {
                            ActionUnbind()        ;
                            StandardCancel()      ;
                            return 0              ;
                     }
              }

              /// <summary>
              /// Default for the asynchronous path. Because the method is async, the
              /// MissingOverride exception is stored in the returned task and raised at the await
              /// in OnClickProcessAsync. Subclasses that set ProcessAsynchronously must override
              /// it.
              /// </summary>
              public virtual async Task<DialogResult> ActionProcessAsync
              (
                         object                  sender,
                         EventArgs               evArgs
              )
              {
                     // Gives the method an await, so the throw below ends up inside the returned
                     // task.
                     await Task.Delay(0) ;
                     throw new ExtCore_Exception_MissingOverride() ;
              }

              /// <summary>
              /// Empty hook that ActionCancel calls just before StandardCancel.
              /// </summary>
              public virtual void ActionUnbind()
              {

              }

              /// <summary>
              /// Appends a line to the overall label. With "Loading" already shown,
              /// AppendOverallText("Done") gives "Loading\nDone". With an empty label, no leading
              /// newline is added.
              /// </summary>
              public void AppendOverallText( string strMessage )
              {
                     if ( Label_Overall.Text != "" )
                     {
                            Label_Overall.Text        += "\n" ;
                     }

                     Label_Overall.Text        += strMessage ;

                     // Each change to the progress display is followed by
                     // ExtCore_Application.DoEvents with the panel's context.
                     ExtCore.ExtCore_Application.DoEvents( context );

              }

              /// <summary>
              /// Puts the overall bar back to empty, Value 0 of Maximum 1, and restores
              /// InitialOverallText. ResetOverall, by contrast, leaves Value at 1.
              /// </summary>
              public void ClearOverall()
              {
                     SetTextOverall(InitialOverallText);
                     ProgressBar_Overall.Maximum  = 1  ;
                     ProgressBar_Overall.Value    = 0  ;
              }

              /// <summary>
              /// Empties the phase bar and label. Because it goes through SetTextPhase, it throws
              /// when IncludePhaseProgressBar is off.
              /// </summary>
              public void ClearPhase()
              {
                     SetTextPhase  ( "" ) ;
                     ProgressBar_Phase.Maximum    = 1  ;
                     ProgressBar_Phase.Value      = 0  ;
              }

              /// <summary>
              /// Each async overload stores the new button in Button_Process and wires it to
              /// OnClickProcessAsync, so the last button created is the one that later enable and
              /// disable calls act on.
              /// </summary>
              protected ExtDesk_Button CreateAsyncControlButton_Process( string strLabel )
              {
                     Button_Process = CreateAsyncControlButton( strLabel, OnClickProcessAsync ) ;
                     return( Button_Process ) ;
              }

              protected ExtDesk_Button CreateAsyncControlButton_Process
              ( string strLabel, Bitmap bitmap )
              {
                     Button_Process = CreateAsyncControlButton( strLabel, bitmap, OnClickProcessAsync ) ;
                     return( Button_Process ) ;
              }

              protected ExtDesk_Button CreateAsyncControlButton_Process
              ( string strLabel, int intWidth )
              {
                     Button_Process = CreateAsyncControlButton( strLabel, intWidth, OnClickProcessAsync ) ;
                     return( Button_Process ) ;
              }

              protected ExtDesk_Button CreateAsyncControlButton_Process
              ( string strLabel, int intWidth, Bitmap bitmap )
              {
                     Button_Process = CreateAsyncControlButton( strLabel, intWidth, bitmap, OnClickProcessAsync ) ;
                     return( Button_Process ) ;
              }

              /// <summary>
              /// The synchronous overloads mirror the async ones but wire the button to
              /// OnClickProcess.
              /// </summary>
              protected ExtDesk_Button CreateControlButton_Process( string strLabel )
              {
                     Button_Process = CreateControlButton( strLabel, OnClickProcess ) ;
                     return( Button_Process ) ;
              }


              protected ExtDesk_Button CreateControlButton_Process
              ( string strLabel, Bitmap bitmap )
              {
                     Button_Process = CreateControlButton( strLabel, bitmap, OnClickProcess ) ;
                     return( Button_Process ) ;
              }

              protected ExtDesk_Button CreateControlButton_Process
              ( string strLabel, int intWidth )
              {
                     Button_Process = CreateControlButton( strLabel, intWidth, OnClickProcess ) ;
                     return( Button_Process ) ;
              }


              protected ExtDesk_Button CreateControlButton_Process
              ( string strLabel, int intWidth, Bitmap bitmap )
              {
                     Button_Process = CreateControlButton( strLabel, intWidth, bitmap, OnClickProcess ) ;
                     return( Button_Process ) ;
              }


              /// <summary>
              /// Both this and EnableProcessButton need Button_Process to exist, so
              /// PrepareControlButtons must have run first.
              /// </summary>
              public void DisableProcessButton()
              {
                     Button_Process.Enabled = false ;
              }

              public void EnableProcessButton()
              {
                     Button_Process.Enabled = true ;
              }

              /// <summary>
              /// Creates the wrapper on first use and caches it in _WrapperClass. Later calls
              /// return the same instance, so the handlers are attached once.
              /// </summary>
              public virtual ExtCore_Wrapper_Panel_Process GetWrapperClass()
              {
                     if ( _WrapperClass != null )
                     {
                            return _WrapperClass ;
                     }

                   _WrapperClass            = new ExtCore_Wrapper_Panel_Process( context )  ;

                   // Routes each wrapper delegate to the matching method on this panel. As a
                   // result, the plain Set, Step and SetMaximum delegates carry the same
                   // single-bar restriction and throw when a phase bar is present.
                   _WrapperClass._SetMaximum            += SetMaximum            ;
                   _WrapperClass._SetMaximumOverall     += SetMaximumOverall     ;
                   _WrapperClass._SetMaximumPhase       += SetMaximumPhase       ;

                   _WrapperClass._SetText               += SetText               ;
                   _WrapperClass._SetTextOverall        += SetTextOverall        ;
                   _WrapperClass._SetTextPhase          += SetTextPhase          ;

                   _WrapperClass._SetValue              += SetValue              ;
                   _WrapperClass._SetValueOverall       += SetValueOverall       ;
                   _WrapperClass._SetValuePhase         += SetValuePhase         ;

                   _WrapperClass._Step                  += Step                  ;
                   _WrapperClass._StepOverall           += StepOverall           ;
                   _WrapperClass._StepPhase             += StepPhase             ;

                     return _WrapperClass ;
              }

              /// <summary>
              /// Single-bar setup that sets the overall text and Maximum in one call; it throws
              /// when a phase bar is present.
              /// </summary>
              public void Initialize
              (
                     string                          strMessage,
                     int                             intMax
              )
              {
                     if ( IncludePhaseProgressBar )
                     {
                            throw new ExtCore_Exception( "call SetTextOverall or SetTextStep instead." ) ;
                     }

                     SetTextOverall         ( strMessage )  ;
                     SetMaximumOverall       ( intMax    )  ;
              }

              /// <summary>
              /// Runs only in AutoProcess mode. The button is disabled, ActionProcess runs
              /// synchronously with its DialogResult discarded, and StandardCancel then ends the
              /// panel whatever that result was.
              /// </summary>
              public override void OnActivated_User
              (
                            object                   sender,
                            EventArgs                eventargs
              )
              {
                     if ( AutoProcess )
                     {
                            // Button_Process must already exist here, so PrepareControlButtons has
                            // to run before activation.
                            Button_Process.Enabled   = false ;
                            ActionProcess( sender, eventargs )  ;
                            StandardCancel()              ;
                     }
              }

       /// <summary>
       /// Click handler for the synchronous path. It flags that processing is under way, locks the
       /// buttons when a progress bar is shown, runs ActionProcess, then restores the buttons and
       /// the flag in finally. Only after that does it act on the result.
       /// </summary>
       protected void OnClickProcess(Object sender, EventArgs evArgs)
       {
              // Set before any other step so that an ActionCancel during the run takes the
              // CancelFlag branch instead of closing the panel.
              ProcessingActionButton = true;
              DialogResult dialogResult;

              try
              {
                     if (IncludeProgressBar)
                     {
                            // For the duration of the run, the Cancel button's
                            // PerformLockProcessing is turned off and the process button is
                            // disabled, which blocks a second click; the finally block reverses
                            // both.
                            Button_Cancel.Extension.PerformLockProcessing = false;
                            Button_Process.Enabled = false;
                     }

                     // If ActionProcess throws, the finally block still restores the buttons and
                     // the flag, the switch below is skipped and the exception propagates.
                     dialogResult = ActionProcess(sender, evArgs);
              }
              finally
              {
                     if (IncludeProgressBar)
                     {
                            Button_Cancel.Extension.PerformLockProcessing = true;
                            Button_Process.Enabled = true;
                     }

                     ProcessingActionButton = false;
              }

              // Abort only sets DialogResult on the form, while Cancel and OK return to the parent
              // form with that result. Any other value, such as DialogResult.None or Yes, throws
              // ExtCore_Exception.
              switch (dialogResult)
              {
                     case DialogResult.Abort:
                            DialogResult = DialogResult.Abort;
                            break;
                     case DialogResult.Cancel:
                            ReturnToParentForm(DialogResult.Cancel);
                            break;
                     case DialogResult.OK:
                            ReturnToParentForm(DialogResult.OK);
                            break;
                     default:
                            throw new ExtCore_Exception();
              }
       }
       
              /// <summary>
              /// Async counterpart of OnClickProcess with the same locking, restore and result
              /// mapping. The return value is always 0 and serves only to make the method
              /// awaitable.
              /// </summary>
              protected async Task<int> OnClickProcessAsync
              (
                     Object                          sender,
                     EventArgs                       evArgs
              )
              {
                     ProcessingActionButton   = true  ;
                     DialogResult dialogResult ;
                     try
                     {
                            if ( IncludeProgressBar )
                            {
                                   Button_Cancel.Extension.PerformLockProcessing = false ;
                                   Button_Process.Enabled     = false   ;
                            }

                            // ProcessingActionButton stays true across the whole await, so a
                            // Cancel pressed while the task is pending raises CancelFlag instead
                            // of closing.
                            dialogResult  = await ActionProcessAsync(sender,evArgs);
                     }
                     finally
                     {
                            if ( IncludeProgressBar )
                            {
                                   Button_Cancel.Extension.PerformLockProcessing = true ;
                                   Button_Process.Enabled     = true    ;
                            }

                            ProcessingActionButton      = false  ;
                     }

                     // Reached only if the awaited task completed without an exception; a faulted
                     // task rethrows at the await after finally has run.
                     switch ( dialogResult )
                     {
                            case DialogResult.Abort   :
                                   DialogResult       = DialogResult.Abort   ;
                                   break                            ;
                            case DialogResult.Cancel  :
                                   ReturnToParentForm ( DialogResult.Cancel )  ;
                                   break                            ;
                            case DialogResult.OK      :
                                   ReturnToParentForm ( DialogResult.OK     )  ;
                                   break                            ;
                            default                   :
                                   throw new ExtCore_Exception()   ;
                     }

                     return 0 ;
              }

              /// <summary>
              /// Creates Cancel first and then a process button labelled "OK" with the post16 icon,
              /// async or sync according to ProcessAsynchronously. AutoAccept and AutoCancel then
              /// bind these buttons to AcceptButton and CancelButton.
              /// </summary>
              public override void PrepareControlButtons()
              {
                        CreateControlButton_Cancel ()              ;
                     if ( ProcessAsynchronously )
                     {
                            CreateAsyncControlButton_Process( "OK", ExtDesk_Icon.post16 ) ;
                     } 
                     else
                     {
                            CreateControlButton_Process( "OK", ExtDesk_Icon.post16 ) ;
                     }
                     if ( AutoAccept )
                     {
                            AcceptButton       = Button_Process ;
                     }
                     if ( AutoCancel )
                     {
                            CancelButton       = Button_Cancel  ;
                     }
              }

              /// <summary>
              /// Builds the progress area into the given layout. With a phase bar it makes two
              /// groups, "Overall Progress" and "Step Progress"; without one it makes a single
              /// "Progress" group. Each group holds a 12-pixel-high bar with Step 1 and a label.
              /// </summary>
              protected override void PrepareControls_ProgressBars
              (
                     ExtDesk_Panel panel,
                     ExtDesk_Layout layout
              )
              {
                     // Without IncludeProgressBar no bars or labels are created, so
                     // ProgressBar_Overall, Label_Overall and the control sets keep whatever
                     // values they already held.
                     if ( !IncludeProgressBar )
                     {
                            return ;
                     }

                     // Bars are sized from the space the panel has already used. If the used width
                     // is 430, ProgressBarWidth becomes 400, and the labels get the same width.
                     Size size                   = panel.GetSizeUsed( PadRight, PadBottom ) ;
                     ProgressBarWidth            = size.Width - 30  ;

                     // Phase layout: the section gets an extra 5-pixel gap above its column, which
                     // the single-bar layout does not add.
                     if ( IncludePhaseProgressBar )
                     {
                            layout.OpenSection    () ;
                            layout.y       += 5   ;
                            layout.OpenColumn     () ;

                            GroupBox_ProgressOverall   
                            =layout.OpenGroup      ( "Overall Progress" );
                            layout.y       += 5   ;
                            ProgressBar_Overall      = layout.CreateProgressBar ( ProgressBarWidth, 12 ) ;
                            // A Step of 1 makes each plain StepOverall call advance the bar by one
                            // unit until another step size is set.
                            ProgressBar_Overall.Step = 1   ;
                            layout.NewLine ();
                            layout.y       += 5   ;

                     // A height of 0 selects CreateLabel's default height; any other value is
                     // passed through.
                     if ( OverallLabelHeight == 0 )  
                     {
                            Label_Overall        = layout.CreateLabel       ( InitialOverallText, ProgressBarWidth ) ;
                     }
                     else
                     {
                            Label_Overall        = layout.CreateLabel       ( InitialOverallText, ProgressBarWidth, OverallLabelHeight ) ;
                     }
                     
                            layout.NewLine ();
                            layout.CloseGroup      () ;

                            GroupBox_ProgressStep
                            =layout.OpenGroup      ( "Step Progress" ) ;
                            layout.y       += 5   ;
                            ProgressBar_Phase        = layout.CreateProgressBar ( ProgressBarWidth, 12 ) ;
                            ProgressBar_Phase.Step   = 1   ;
                            layout.NewLine () ;
                            layout.y       += 5   ;

                     if ( PhaseLabelHeight == 0 )  
                     {
                            Label_Phase          = layout.CreateLabel       ( InitialPhaseText, ProgressBarWidth ) ;
                     }
                     else
                     {
                            Label_Phase          = layout.CreateLabel       ( InitialPhaseText, ProgressBarWidth, PhaseLabelHeight ) ;
                     }

                            layout.NewLine () ;
                            layout.CloseGroup      () ;

                            layout.CloseColumn     () ;
                            layout.CloseSection    () ;

                            // Pairs each bar with its label as a progress control set, one pair
                            // for overall progress and one for the phase.
                            ControlSet_Overall       = new ExtDesk_ControlSet_Progress( context, ProgressBar_Overall, Label_Overall  ) ;
                            ControlSet_Phase         = new ExtDesk_ControlSet_Progress( context, ProgressBar_Phase,   Label_Phase    ) ;
                     }
                     else
                     {
                            // Single-bar layout: only the overall bar and label are created, so
                            // ProgressBar_Phase and Label_Phase are left unset. The phase methods
                            // guard against this through VerifyPhaseProgressBarIncluded.
                            layout.OpenSection    () ;
                            layout.OpenColumn     () ;

                            GroupBox_ProgressOverall = layout.OpenGroup      ( "Progress" ) ;
                            layout.y       += 5   ;
                            ProgressBar_Overall      = layout.CreateProgressBar ( ProgressBarWidth, 12 ) ;
                            ProgressBar_Overall.Step = 1   ;
                            layout.NewLine () ;
                            layout.y       += 5   ;

                     if ( OverallLabelHeight == 0 )  
                     {
                            Label_Overall        = layout.CreateLabel       ( InitialOverallText, ProgressBarWidth ) ;
                     }
                     else
                     {
                            Label_Overall        = layout.CreateLabel       ( InitialOverallText, ProgressBarWidth, OverallLabelHeight ) ;
                     }

                            layout.NewLine () ;
                            layout.CloseGroup      () ;
                            layout.CloseColumn     () ;
                            layout.CloseSection    () ;

                            ControlSet_Overall       = new ExtDesk_ControlSet_Progress( context, ProgressBar_Overall, Label_Overall  ) ;
                     }
              }

              /// <summary>
              /// Combines the delegate into EventHandler_ActionProcessCallBack, so registrations
              /// accumulate, and registering the same delegate twice adds it twice.
              /// </summary>
              public void Register_ActionProcessCallback
              (
                     ExtCore_Delegate_NoParms        delegatenoparms
              )
              {
                     EventHandler_ActionProcessCallBack += delegatenoparms ;
              }

              /// <summary>
              /// Single-bar form of ResetOverall; it throws when a phase bar is present.
              /// </summary>
              public void Reset
              (
                     int intMax
              )
              {
                     if ( IncludePhaseProgressBar )
                     {
                            throw new ExtCore_Exception( "call ResetOverall or ResetStep instead." ) ;
                     }

                     ResetOverall ( intMax )  ;
              }

              /// <summary>
              /// Returns the panel to its state before a run: cleared bars, an enabled process
              /// button and a cleared CancelFlag. ClearPhase requires IncludePhaseProgressBar, so
              /// this method throws without a phase bar.
              /// </summary>
              public void ResetForm()
              {
                     ClearOverall()                 ;
                     ClearPhase ()                  ;
                     Button_Process.Enabled  = true ;
                     CancelFlag              = false ;
              }

              /// <summary>
              /// Sets a new range and puts the bar at 1. ResetOverall(4) shows 1 of 4.
              /// ResetOverall(0) is turned into Maximum 1 with Value 1, a full bar.
              /// </summary>
              public void ResetOverall( int intMax )
              {
                     // The zero guard keeps Maximum at least 1; other values, including negative
                     // ones, go straight to the bar.
                     if ( intMax == 0 )
                     {
                            intMax = 1 ;
                     }

                     ProgressBar_Overall.Maximum    = intMax ;
                     ProgressBar_Overall.Value      = 1 ;
              }


              /// <summary>
              /// Resets the range and position of the phase bar only; the phase label text is left
              /// as it was.
              /// </summary>
              public void ResetPhase
              (
                     int                             intMax
              )
              {
                     if ( intMax == 0 )
                     {
                            intMax       = 1         ;
                     }

                     ProgressBar_Phase.Maximum       = intMax    ;
                     ProgressBar_Phase.Value         = 1         ;
              }

              /// <summary>
              /// As above, but also replaces the phase label text; SetTextPhase also checks that
              /// the phase bar is included.
              /// </summary>
              public void ResetPhase
              (
                     string                          strText,
                     int                             intMax
              )
              {
                     SetTextPhase ( strText  );

                     if ( intMax == 0 )
                     {
                            intMax       = 1         ;
                     }

                     ProgressBar_Phase.Maximum       = intMax    ;
                     ProgressBar_Phase.Value         = 1         ;
              }

              /// <summary>
              /// Starts a new phase. It sets the text and range, and when flgStepOverall is true it
              /// also advances the overall bar by its current Step, so one call can mark both "next
              /// phase" and "phase 1 of N".
              /// </summary>
              public void ResetPhase
              (
                     string                          strText,
                     int                             intMax,
                     bool                            flgStepOverall
              )
              {
                     SetTextPhase ( strText  );

                     if ( intMax == 0 )
                     {
                            intMax       = 1         ;
                     }

                     ProgressBar_Phase.Maximum       = intMax    ;
                     ProgressBar_Phase.Value         = 1         ;

                     if ( flgStepOverall )
                     {
                            StepOverall  ();
                     }
              }

              /// <summary>
              /// Single-bar form of SetMaximumOverall; it throws when a phase bar is present.
              /// </summary>
              public void SetMaximum
              (
                     int intMax
              )
              {
                     if ( IncludePhaseProgressBar )
                     {
                            throw new ExtCore_Exception( "call SetMaximumOverall or SetMaximumPhase instead." ) ;
                     }

                     SetMaximumOverall ( intMax )  ;
              }

              /// <summary>
              /// Changes only Maximum; Value is not reset here.
              /// </summary>
              public void SetMaximumOverall
              (
                     int                             intMax
              )
              {
                     ProgressBar_Overall.Maximum     = intMax ;
                     ExtCore.ExtCore_Application.DoEvents(context);
              }

              /// <summary>
              /// Phase counterpart of SetMaximumOverall; it throws unless IncludePhaseProgressBar
              /// is set.
              /// </summary>
              public void SetMaximumPhase
              (
                     int                             intMax
              )
              {
                     VerifyPhaseProgressBarIncluded() ;

                     ProgressBar_Phase.Maximum       = intMax ;
                     ExtCore.ExtCore_Application.DoEvents(context);
              }

              /// <summary>
              /// Single-bar form of SetStepOverall; it throws when a phase bar is present.
              /// </summary>
              public void SetStep
              (
                     int intStep
              )
              {
                     if ( IncludePhaseProgressBar )
                     {
                            throw new ExtCore_Exception( "call SetStepOverall or SetStepPhase instead." ) ;
                     }

                     SetStepOverall ( intStep ) ;
              }

              /// <summary>
              /// Only changes the increment used by later PerformStep calls. It neither moves the
              /// bar nor calls DoEvents.
              /// </summary>
              public void SetStepOverall
              (
                     int                             intStep
              )
              {
                     ProgressBar_Overall.Step        = intStep ;
              }

              public void SetStepPhase
              (
                     int                             intStep
              )
              {
                     ProgressBar_Phase.Step          = intStep ;
              }

              /// <summary>
              /// Single-bar form of SetTextOverall; it throws when a phase bar is present.
              /// </summary>
              public void SetText
              (
                     string strMessage
              )
              {
                     if ( IncludePhaseProgressBar )
                     {
                            throw new ExtCore_Exception( "call SetTextOverall or SetTextStep instead." ) ;
                     }

                     SetTextOverall (strMessage)  ;
              }


              /// <summary>
              /// Replaces the overall label text, unlike AppendOverallText, which adds a line.
              /// </summary>
              public void SetTextOverall
              (
                     string                          strMessage
              )
              {
                     Label_Overall.Text              = strMessage  ;
                     ExtCore.ExtCore_Application.DoEvents(context);
              }
  
              public void SetTextPhase
              (
                     string                          strMessage
              )
              {
                     VerifyPhaseProgressBarIncluded () ;

                     Label_Phase.Text                = strMessage  ;

                     ExtCore.ExtCore_Application.DoEvents(context);
              }

              /// <summary>
              /// Single-bar form of SetValueOverall; it throws when a phase bar is present.
              /// </summary>
              public void SetValue
              (
                     int intValue
              )
              {
                     if ( IncludePhaseProgressBar )
                     {
                            throw new ExtCore_Exception( "call SetValueOverall or SetValuePhase instead." ) ;
                     }

                     SetValueOverall( intValue ) ;
              }

              /// <summary>
              /// WinForms ProgressBar throws ArgumentOutOfRangeException for a Value outside
              /// Minimum..Maximum, so the caller must keep intValue in range, for example 0 to 10
              /// after SetMaximumOverall(10).
              /// </summary>
              public void SetValueOverall
              (
                     int                             intValue
              )
              {
                     ProgressBar_Overall.Value       = intValue    ;
                     ExtCore.ExtCore_Application.DoEvents(context);
              }

              public void SetValuePhase
              (
                     int                             intValue
              )
              {
                     VerifyPhaseProgressBarIncluded () ;

                     ProgressBar_Phase.Value         = intValue    ;
                     
                     ExtCore.ExtCore_Application.DoEvents(context);
              }

              /// <summary>
              /// The three Step overloads are single-bar forms of the matching StepOverall
              /// overloads, and each throws when a phase bar is present.
              /// </summary>
              public void Step()
              {
                     if ( IncludePhaseProgressBar )
                     {
                            throw new ExtCore_Exception( "call StepOverall or StepStep instead." ) ;
                     }

                     StepOverall ()  ;
              }

              public void Step( int intStep )
              {
                     if ( IncludePhaseProgressBar )
                     {
                            throw new ExtCore_Exception( "call StepOverall or StepStep instead." ) ;
                     }

                     StepOverall( intStep )  ;
              }

              public void Step( string strMessage )
              {
                     if ( IncludePhaseProgressBar )
                     {
                            throw new ExtCore_Exception( "call StepOverall or StepStep instead." ) ;
                     }

                     StepOverall( strMessage )  ;
              }

              /// <summary>
              /// PerformStep adds Step to Value and stops at Maximum. With Maximum 10, Value 9 and
              /// Step 1, two calls leave Value at 10.
              /// </summary>
              public void StepOverall()
              {
                     ProgressBar_Overall.PerformStep() ;
                     ExtCore.ExtCore_Application.DoEvents(context);
              }

              /// <summary>
              /// The new step size persists: after StepOverall(5), a later plain StepOverall() also
              /// advances by 5.
              /// </summary>
              public void StepOverall( int intStep )
              {
                     ProgressBar_Overall.Step        = intStep   ;
                     ProgressBar_Overall.PerformStep()           ;
                     ExtCore.ExtCore_Application.DoEvents(context);
              }

              /// <summary>
              /// Advances first and then replaces the label text with strMessage.
              /// </summary>
              public void StepOverall( string strMessage )
              {
                     ProgressBar_Overall.PerformStep() ;
                     Label_Overall.Text        = strMessage  ;
                     ExtCore.ExtCore_Application.DoEvents(context);
              }

              /// <summary>
              /// The phase step methods check for a phase bar first and then act like their overall
              /// counterparts, including the lasting step change in the int overload.
              /// </summary>
              public void StepPhase()
              {
                     VerifyPhaseProgressBarIncluded () ;

                     ProgressBar_Phase.PerformStep() ;

                     ExtCore.ExtCore_Application.DoEvents(context);
              }

              public void StepPhase( int intStep )
              {
                     VerifyPhaseProgressBarIncluded () ;

                     ProgressBar_Phase.Step          = intStep   ;
                     ProgressBar_Phase.PerformStep()             ;

                     ExtCore.ExtCore_Application.DoEvents(context);
              }

              public void StepPhase( string strMessage )
              {
                     VerifyPhaseProgressBarIncluded () ;

                     ProgressBar_Phase.PerformStep() ;
                     Label_Phase.Text        = strMessage  ;

                     ExtCore.ExtCore_Application.DoEvents(context);
              }

              /// <summary>
              /// Guard used by the phase setters and steppers. It throws when the layout built no
              /// phase bar or label, so those controls are never touched in that case.
              /// </summary>
              public void VerifyPhaseProgressBarIncluded()
              {
                     if ( ! IncludePhaseProgressBar )
                     {
                            throw new ExtCore_Exception("Need to set IncludePhaseProgressBar in order for phase progress bar to be part of form") ;
                     }
              }
        }

}
