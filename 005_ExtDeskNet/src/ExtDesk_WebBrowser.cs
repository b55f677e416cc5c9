namespace ExtDeskNet
{
  #region using directives

  using System;
  using System.IO;
  using System.Text;
  using System.Text.RegularExpressions;
  using System.Threading.Tasks;
  using Microsoft.Web.WebView2.Core;
  using Microsoft.Web.WebView2.WinForms;

  #endregion

  public class ExtDesk_WebBrowser : Microsoft.Web.WebView2.WinForms.WebView2
  {

    #region Fields

    /// <summary>
    /// Static, so the value is shared by every instance in the process.
    /// </summary>
    public static bool CustomUDFSet = false;

    #endregion

    #region Constructors / Destructors

    public ExtDesk_WebBrowser(ExtCore.ExtCore_Context context) : base()
    {

      // ---------------
      // Class. Function
      // ---------------
      //

      this.context = context;

      // base.Tag holds the control extension. The Tag property below redirects caller values into
      // Extension.Tag so they cannot replace it.
      base.Tag = new ExtDesk_Control_Extension(context, this);

    } // public ExtDesk_WebBrowser(ExtCore.ExtCore_Context context) : base()

    #endregion

    #region Properties

    public ExtCore.ExtCore_Context context { get; set; }
    /// <summary>
    /// These four properties return fixed values and ignore assignments. Callers written for the
    /// older browser control can still set them without effect.
    /// </summary>
    public bool AllowWebBrowserDrop { get { return false; } set { return; } }
    public bool AllowNavigation { get { return true; } set { return; } }
    public bool IsWebBrowserContextMenuEnabled { get { return false; } set { return; } }
    public bool ScriptErrorsSuppressed { get { return false; } set { return; } }
    public bool DisablePopupWindows { get; set; }
    public EventHandler<CoreWebView2NavigationCompletedEventArgs> EventHandler_NavigationCompleted { get; set; }
    public EventHandler<CoreWebView2NavigationStartingEventArgs> EventHandler_NavigationStarting { get; set; }
    public EventHandler<CoreWebView2SourceChangedEventArgs> EventHandler_SourceChanged { get; set; }
    public bool HandlerActive_NavigationCompleted { get; set; }
    public bool HandlerActive_NavigationStarting { get; set; }
    public bool HandlerActive_SourceChanged { get; set; }
    /// <summary>
    /// Reads CoreWebView2, so it is usable only after initialization has completed.
    /// </summary>
    public string DocumentTitle { get { return CoreWebView2.DocumentTitle; } }
    public string InitialHtml { get; set; } = "<body><div></div></body>";
    public string InitialUrl { get; set; }
    public bool InitializationErrorOccurred { get; set; }
    public bool IsInitialized { get; set; }
    public bool Modified { get; set; }
    public bool PageLoadComplete { get; set; }
    /// <summary>
    /// Gives only the path and query of Source, with no scheme or host.
    /// </summary>
    public string Url { get { return Source.PathAndQuery; } }
    public CoreWebView2Environment WebEnvironment { get; set; }
    public ExtDesk_Control_Extension Extension { get { return (ExtDesk_Control_Extension)base.Tag; } }
    /// <summary>
    /// Hides the base Tag. Reading or writing Tag goes through the extension, and Extension casts
    /// base.Tag.
    /// </summary>
    public new object Tag { get { return Extension.Tag; } set { Extension.Tag = value; } }

    #endregion

    #region Overrides

    protected override void Dispose(bool disposing)
    {

      // ---------------
      // Class. Function
      // ---------------
      //

      if (base.IsDisposed) { return; }

      if (disposing)
      {

        // Inner externals:

        Extension.Deregister();

        // :Wrap_For_Event_Dispose_Occurs_Here:

        if (HandlerActive_NavigationCompleted == true)
        {
          EventHandler_NavigationCompleted = (EventHandler<CoreWebView2NavigationCompletedEventArgs>)Delegate.Remove(
            EventHandler_NavigationCompleted, EventHandler_NavigationCompleted);
          // Unsubscribes the wrapper and resets the flag, so a disposed control no longer forwards
          // navigation events.
          this.NavigationCompleted -= Wrap_DocumentCompleted;
          HandlerActive_NavigationCompleted = false;
        }

        // :Wrap_For_Event_Dispose_Occurs_Here:

        if (HandlerActive_NavigationStarting == true)
        {
          EventHandler_NavigationStarting = (EventHandler<CoreWebView2NavigationStartingEventArgs>)Delegate.Remove(
            EventHandler_NavigationStarting, EventHandler_NavigationStarting);
          // Unsubscribes Wrap_NavigationStarting and clears its flag, in the same way as the block
          // above.
          this.NavigationStarting -= Wrap_NavigationStarting;
          HandlerActive_NavigationStarting = false;
        }

      } // if (disposing)

      base.Dispose(disposing);

    } // protected override void Dispose(bool disposing)

    #endregion

    #region Methods

    public async Task<string> GetBodyInnerHtmlAsync()
    {

      // -----------------------
      // Instance. Get Attribute
      // -----------------------
      //

      string strHtml =
        Regex.Unescape(await ExecuteScriptAsync("document.body.innerHTML;")).Remove(0, 1);

      // ExecuteScriptAsync returns the script result JSON-encoded, so a string comes back wrapped
      // in double quotes with backslash escapes. Regex.Unescape decodes the escapes, the Remove(0,
      // 1) above drops the leading quote, and this line drops the trailing one. For example,
      // "\"<div>a\\nb</div>\"" becomes <div>a, a newline, then b</div>.
      return strHtml.Remove((strHtml.Length - 1), 1);

    } // public async Task<string> GetBodyInnerHtmlAsync()

    public async Task<string> GetBodyInnerTextAsync()
    {

      // -----------------------
      // Instance. Get Attribute
      // -----------------------
      //

      string strHtml =
        Regex.Unescape(await ExecuteScriptAsync("document.body.innerText;")).Remove(0, 1);

      // Same unwrapping as GetBodyInnerHtmlAsync: unescape, then strip the surrounding quote on
      // each side of the JSON string.
      return strHtml.Remove((strHtml.Length - 1), 1);

    } // public async Task<string> GetBodyInnerTextAsync()

    public async Task<string> GetDocumentOuterHtmlAsync()
    {

      // -----------------------
      // Instance. Get Attribute
      // -----------------------
      //

      string strHtml =
        Regex.Unescape(await ExecuteScriptAsync("document.documentElement.outerHTML;")).Remove(0, 1);

      // Same unwrapping as GetBodyInnerHtmlAsync, applied to the whole document element's markup.
      return strHtml.Remove((strHtml.Length - 1), 1);

    } // public async Task<string> GetDocumentOuterHtmlAsync()

    public async Task<string> GetDocumentTextAsync()
    {

      // -----------------------
      // Instance. Get Attribute
      // -----------------------
      //

      return await GetDocumentOuterHtmlAsync();

    } // public async Task<string> GetDocumentTextAsync()

    public static async Task<ExtDesk_WebBrowser> GetWebBrowser(ExtCore.ExtCore_Context context)
    {

      // -------------------------
      // Class. Create Environment
      // -------------------------
      //

      ExtDesk_WebBrowser objWeb = new ExtDesk_WebBrowser(context);

      string strEnvironmentFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
      // A null browser folder selects the installed WebView2 runtime, and user data goes under
      // LocalApplicationData. InitializeAsync passes WebEnvironment to EnsureCoreWebView2Async, so
      // this must complete first.
      objWeb.WebEnvironment = await CoreWebView2Environment.CreateAsync(null, strEnvironmentFolder, new CoreWebView2EnvironmentOptions());

      // -------------
      // Class. Return
      // -------------
      //

      return objWeb;

    } // public static async Task<ExtDesk_WebBrowser> GetWebBrowser(ExtCore.ExtCore_Context context)

    public async Task<int> InitializeAsync()
    {
      // -----------------------
      // Instance. Set Attribute
      // -----------------------
      //

      // ----------------- --- ---------- ---------- - ----------
      // HANDLER RE-REGISTRATION BECAUSE OF DUEL-USING OF FORM BODY
      // The form body is used by two forms simultaneously.
      // Without duel use, or when used by a single form,
      // this code functions flat out without any issue / problem.
      // ----------------- --- ---------- ---------- - ----------
      //

      //  Perform these event-handler registrations:
      //

      this.CoreWebView2InitializationCompleted += InitializationCompleted;
      // This subscription is made here, apart from the Register_ methods, so load tracking works
      // even when no caller handler is registered.
      this.NavigationCompleted            += NavigationCompletedHandler;

      // Complete the asynchronous activities:
      //
      // Finish initializing the CoreWebView2 object for this control.

      try { await this.EnsureCoreWebView2Async(WebEnvironment); }
      catch { } // For duel-using of body

      // -----------------------
      // Instance. Get Attribute
      // -----------------------
      //

      return 0;

    } // public async Task<int> InitializeAsync()

    // InitializationCompleted sets InitializationErrorOccurred if not successful.
    private void InitializationCompleted(
      object sender, CoreWebView2InitializationCompletedEventArgs args)
    {

      // -----------------------
      // Instance. Set Attribute
      // -----------------------
      //

      if (!args.IsSuccess)
      {

        InitializationErrorOccurred = true;

        // Recorded on the shared global object as well, so code outside this control can see that
        // the runtime failed to start.
        context.global.WebView2FailedInitialization = true;

        new ExtDesk_Compact_WebView2RunTimeMessage(context, this)
        { InitializationException = args.InitializationException }.LaunchAsModalDialog();

        // Returning here leaves IsInitialized false, so Navigate stays a no-op for this control.
        return;

      } // if (!args.IsSuccess)

      // Benign anomaly.

      if (InitializationErrorOccurred) { return; }

      IsInitialized = true;
      // InitialUrl takes precedence; when it is null, InitialHtml is shown, which is an empty body
      // with one div by default.
      if (InitialUrl != null) { Navigate(InitialUrl); }
      else { NavigateToString(InitialHtml); }

    } // private void InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs args)

    public new void Navigate(string strUrl)
    {

      // -----------------------
      // Instance. Set Attribute
      // -----------------------
      //

      if (!IsInitialized) { return; }

      if (strUrl.StartsWith("www.")) { strUrl = "https://" + strUrl; }

      // Cleared before navigating so the wait loops see only the completion of this navigation,
      // not one left over from an earlier page.
      PageLoadComplete = false;

      this.CoreWebView2.Navigate(strUrl);

    } // public new void Navigate(string strUrl)

    public async Task<bool> NavigateAsync(string strUrl)
    {
      // -----------------------
      // Instance. Set Attribute
      // -----------------------
      //

      Navigate(strUrl);

      // -----------------
      // Instance. Execute
      // -----------------
      //
      // Wait for page load complete event, at most 2,400 * 50 milliseconds.

      int intMaxDelays = 0;

      // PageLoadComplete is cleared in Navigate and set by NavigationCompletedHandler. This polls
      // it at most 2,400 times at 50 ms each, about 120 seconds in all.
      while (PageLoadComplete == false)
      {
        intMaxDelays++;
        if (intMaxDelays > 2400) { break; }
        await Task.Delay(50);
      }

      // Returns true whether the load completed or the wait ran out, so the result does not tell a
      // finished page from a timeout.
      return true;

    } // public async Task<bool> NavigateAsync(string strUrl)

    public new void NavigateToString(string strHtml)
    {

      // -----------------------
      // Instance. Set Attribute
      // -----------------------
      //

      // All empty content must display an information message.
      // This code is written in two places.
      if (strHtml == "") { strHtml = "-- no content --"; }

      // Empty input is replaced so the page shows a visible message instead of a blank page. A
      // null value is not replaced.
      base.NavigateToString(strHtml);

    } // public new void NavigateToString(string strHtml)

    public async Task<bool> NavigateToStringAsync(string strHtml)
    {

      // -----------------------
      // Instance. Set Attribute
      // -----------------------
      //

      // All empty content must display an information message.
      // This code is written in two places.
      if (strHtml == "") { strHtml = "-- no content --"; }

      // The same empty-content replacement as NavigateToString.
      base.NavigateToString(strHtml);

      // -----------------
      // Instance. Execute
      // -----------------
      //
      // Wait for page load complete event, at most 100 * 50 milliseconds.

      int intMaxDelays = 0;

      // This wait is shorter, at most 100 polls of 50 ms each, about 5 seconds. PageLoadComplete
      // is not cleared before base.NavigateToString here, so a value still true from an earlier
      // load ends the loop at once.
      while (PageLoadComplete == false)
      {
        intMaxDelays++;
        if (intMaxDelays > 100) { break; }
        await Task.Delay(50);
      }

      return true;

    } // public async Task<bool> NavigateToStringAsync(string strHtml)

    public async Task<bool> NavigateToStringAsync_EmptyBody()
    {
      // Loads the same markup as the default InitialHtml.
      return await NavigateToStringAsync("<body><div></div></body>");
    }

    // :Wrap_For_Navigation_Complete_Completed_Occurs_Here:
    protected virtual void NavigationCompletedHandler(
      object sender, CoreWebView2NavigationCompletedEventArgs args)
    {

      // -----------------------
      // Instance. Set Attribute
      // -----------------------
      //

      if (InitializationErrorOccurred) { return; }

      // This is the only place that sets PageLoadComplete, and the NavigateAsync and
      // NavigateToStringAsync loops poll it.
      PageLoadComplete = true;

    } // protected virtual void NavigationCompletedHandler(object sender, CoreWebView2NavigationCompletedEventArgs args)

    public void OnClick_Browser_Back(object sender, EventArgs evArgs)
    {
      GoBack();
    }

    public void OnClick_Browser_Forward(object sender, EventArgs evArgs)
    {
      GoForward();
    }

    public void OnClick_Browser_Home(object sender, EventArgs evArgs)
    {
      // Does nothing when InitialUrl is null, even if InitialHtml was shown at start.
      if (InitialUrl != null) { Navigate(InitialUrl); }
    }

    public void OnClick_Browser_Refresh(object sender, EventArgs evArgs)
    {
      Refresh();
    }

    public void OnClick_Browser_Stop(object sender, EventArgs evArgs)
    {
      Stop();
    }

    public async Task<int> PrintAsync()
    {

      // -----------------------
      // Instance. Set Attribute
      // -----------------------
      //

      await base.ExecuteScriptAsync(@"window.print();");

      // -----------------------
      // Instance. Get Attribute
      // -----------------------
      //

      return 0;

    } // public async Task<int> PrintAsync()

    /// <summary>
    /// Being async void, the caller cannot await this method, and exceptions from the script call
    /// do not reach the caller.
    /// </summary>
    public async void PrintAsyncWithoutCallerWaiting()
    {

      // -----------------------
      // Instance. Set Attribute
      // -----------------------
      //

      await base.ExecuteScriptAsync(@"window.print();");

    } // public async void PrintAsyncWithoutCallerWaiting()

    public void Register_NavigationCompleted(EventHandler<CoreWebView2NavigationCompletedEventArgs> handler)
    {

      // -----------------
      // Instance. Execute
      // -----------------
      //

      if (HandlerActive_NavigationCompleted) { throw new ExtCore.ExtCore_Exception(); }
      // Register_NavigationCompleted throws if called a second time, so Wrap_DocumentCompleted is
      // subscribed at most once until Dispose clears the flag.
      EventHandler_NavigationCompleted += handler;
      this.NavigationCompleted +=
      new EventHandler<CoreWebView2NavigationCompletedEventArgs>(Wrap_DocumentCompleted);
      HandlerActive_NavigationCompleted = true;

    } // public void Register_NavigationCompleted(EventHandler<CoreWebView2NavigationCompletedEventArgs> handler)

    public void Register_NavigationStarting(EventHandler<CoreWebView2NavigationStartingEventArgs> handler)
    {

      // -----------------
      // Instance. Execute
      // -----------------
      //
      if (HandlerActive_NavigationStarting) { throw new ExtCore.ExtCore_Exception(); }
      EventHandler_NavigationStarting += handler;
      // Register_NavigationStarting allows only one registration, which keeps a single
      // subscription of Wrap_NavigationStarting.
      this.NavigationStarting += Wrap_NavigationStarting;

      HandlerActive_NavigationStarting = true;

    } // public void Register_NavigationStarting(EventHandler<CoreWebView2NavigationStartingEventArgs> handler)

    public void Register_SourceChanged(EventHandler<CoreWebView2SourceChangedEventArgs> handler)
    {

      // -----------------
      // Instance. Execute
      // -----------------
      //
      if (HandlerActive_SourceChanged) { throw new ExtCore.ExtCore_Exception(); }
      EventHandler_SourceChanged += handler;
      // Register_SourceChanged also throws on a second call and keeps a single subscription of
      // Wrap_SourceChanged.
      SourceChanged += Wrap_SourceChanged;
      HandlerActive_SourceChanged = true;

    } // public void Register_SourceChanged(EventHandler<CoreWebView2SourceChangedEventArgs> handler)

    public async Task<int> SetBodyInnerHtmlAsync(string strHtml)
    {

      // -----------------------
      // Instance. Set Attribute
      // -----------------------
      //

      strHtml = ExtCore.ExtCore_String.EscapeHtml(strHtml);

      // The escaped text is placed inside a single-quoted script string literal and assigned to
      // the body.
      await base.ExecuteScriptAsync(@"document.body.innerHTML = '" + strHtml + @"';");

      return 0;

    } // public async Task<int> SetBodyInnerHtmlAsync(string strHtml)

    public void SetDocumentStream(string strHtml)
    {

      // The text is written to a stream as UTF-8 and read back with the reader's default UTF-8
      // decoding, then shown. Because it goes through NavigateToString, an empty string gets the
      // placeholder text.
      byte[] bytes = Encoding.UTF8.GetBytes(strHtml);
      MemoryStream memoryStream = new MemoryStream();
      memoryStream.Write(bytes, 0, bytes.Length);
      memoryStream.Position = 0;

      StreamReader reader = new StreamReader(memoryStream);
      string str = reader.ReadToEnd();
      NavigateToString(str);

    } // public void SetDocumentStream(string strHtml)

    // This is not real code. We do not use the print document paradigm. See Status 2452-3.
    public async Task<int> ShowPrintDialog()
    {

      // -----------------------
      // Instance. Set Attribute
      // -----------------------
      //

      await CoreWebView2.ExecuteScriptAsync(@"document.print();");

      // -----------------------
      // Instance. Get Attribute
      // -----------------------
      //

      return 0;

    } // public async Task<int> ShowPrintDialog()

    // This is not real code. We do not use the print document paradigm. See Status 2452-3.
    public async Task<int> ShowPrintPreviewDialog()
    {

      // -----------------------
      // Instance. Set Attribute
      // -----------------------
      //

      await base.ExecuteScriptAsync(@"document.print();");

      // -----------------------
      // Instance. Get Attribute
      // -----------------------
      //

      return 0;

    } // public async Task<int> ShowPrintPreviewDialog()

    public void Wrap_DocumentCompleted(object objSender, CoreWebView2NavigationCompletedEventArgs webview2navigationcompletedeventargs)
    {

      // -------------
      // Class. Return
      // -------------
      //

      if (Extension.SkipEventProcessing) { return; }
      if (context.global.ShutdownRequested_UnableToReconnect) { return; }
      if (Extension.Processing) { return; }
      // The guards run in this order: suppression on the extension, shutdown, re-entry on this
      // control, and then the process-wide busy flag. The global flag is honoured only when
      // PerformLockProcessing is on for this control.
      if (Extension.PerformLockProcessing == true && context.global.Processing == true) { return; }

      try
      {

        // ------------------------
        // Investigation (Behavior)
        // ------------------------
        //

        Extension.Processing = true;
        // With lock processing, the global busy flag blocks the wrappers of other controls that
        // also use lock processing while this handler runs.
        if (Extension.PerformLockProcessing == true) { context.global.Processing = true; }

        if (context.global.Developer == true && context.global.FlgAutoClear == true)
        { ExtCore.ExtCore_Console.Clear(context); }

        // The caller's handler runs after the optional console clear, which happens only when both
        // Developer and FlgAutoClear are set.
        this.EventHandler_NavigationCompleted(objSender, webview2navigationcompletedeventargs);

      }

      #region Wrap function ending - Exception handling

      catch (Exception ex)
      {

        // -----------------------
        // Runtime stack reduction
        // -----------------------
        //

        if (context.global.ShutdownRequested_UnableToReconnect)
        {
          // While a shutdown is pending, an exception ends the application rather than going to
          // the normal exception processing.
          context.global.ShutDown();
          return;
        }

        // -----------
        // Standard if
        // -----------
        //

        else { ExtCore.ExtCore_Util.ProcessException_Core(context, ex); }

      } // catch (Exception ex)

      // You never want to run external code within a finally clause.
      finally
      {

        // -----------------------
        // Investigation (Behavior)
        // -----------------------
        //

        Extension.Processing = false;
        // Being in finally, this runs even after the early return in the catch, so the busy flags
        // are always cleared once they have been set.
        if (Extension.PerformLockProcessing == true) { context.global.Processing = false; }

      } // finally

      #endregion

    } // public void Wrap_DocumentCompleted(object objSender, CoreWebView2NavigationCompletedEventArgs webview2navigationcompletedeventargs)

    public void Wrap_NavigationStarting(object objSender, CoreWebView2NavigationStartingEventArgs eventargs)
    {

      // -------------
      // Class. Return
      // -------------
      //

      if (Extension.SkipEventProcessing) { return; }
      if (context.global.ShutdownRequested_UnableToReconnect) { return; }
      if (Extension.Processing) { return; }
      if (Extension.PerformLockProcessing == true && context.global.Processing == true) { return; }

      try
      {

        // ------------------------
        // Investigation (Behavior)
        // ------------------------
        //

        Extension.Processing = true;
        // The same lock pattern as Wrap_DocumentCompleted: the local and optional global busy
        // flags are set before the caller's handler.
        if (Extension.PerformLockProcessing == true) { context.global.Processing = true; }
        if (context.global.Developer == true && context.global.FlgAutoClear == true)
        { ExtCore.ExtCore_Console.Clear(context); }

        this.EventHandler_NavigationStarting(objSender, eventargs);

      }

      #region Wrap function ending - Exception handling

      catch (Exception ex)
      {

        // -----------------------
        // Runtime stack reduction
        // -----------------------
        //

        if (context.global.ShutdownRequested_UnableToReconnect)
        {
          context.global.ShutDown();
          return;
        }

        // -----------
        // Standard if
        // -----------
        //

        else { ExtCore.ExtCore_Util.ProcessException_Core(context, ex); }

      } // catch (Exception ex)

      // You never want to run external code within a finally clause.
      finally
      {

        // -----------------------
        // Investigation (Behavior)
        // -----------------------
        //

        Extension.Processing = false;
        // Clears both busy flags even when the catch returns after shutdown.
        if (Extension.PerformLockProcessing == true) { context.global.Processing = false; }

      } // finally

      #endregion

    } // public void Wrap_NavigationStarting(object objSender, CoreWebView2NavigationStartingEventArgs eventargs)

    public void Wrap_SourceChanged(object objSender, CoreWebView2SourceChangedEventArgs eventargs)
    {

      // -------------
      // Class. Return
      // -------------
      //

      if (Extension.SkipEventProcessing) { return; }
      if (context.global.ShutdownRequested_UnableToReconnect) { return; }
      if (Extension.Processing) { return; }
      if (Extension.PerformLockProcessing == true && context.global.Processing == true) { return; }

      try
      {

        // ------------------------
        // Investigation (Behavior)
        // ------------------------
        //

        Extension.Processing = true;
        // The same lock pattern as Wrap_DocumentCompleted.
        if (Extension.PerformLockProcessing == true) { context.global.Processing = true; }
        if (context.global.Developer == true && context.global.FlgAutoClear == true)
        { ExtCore.ExtCore_Console.Clear(context); }

        this.EventHandler_SourceChanged(objSender, eventargs);

      }

      #region Wrap function ending - Exception handling

      catch (Exception ex)
      {

        // -----------------------
        // Runtime stack reduction
        // -----------------------
        //

        if (context.global.ShutdownRequested_UnableToReconnect)
        {
          context.global.ShutDown();
          return;
        }

        // -----------
        // Standard if
        // -----------
        //

        else { ExtCore.ExtCore_Util.ProcessException_Core(context, ex); }

      } // catch (Exception ex)

      // You never want to run external code within a finally clause.
      finally
      {

        // -----------------------
        // Investigation (Behavior)
        // -----------------------
        //

        Extension.Processing = false;
        // Clears both busy flags on every exit from the try.
        if (Extension.PerformLockProcessing == true) { context.global.Processing = false; }

      } // finally

      #endregion

    } // public void Wrap_SourceChanged(object objSender, CoreWebView2SourceChangedEventArgs eventargs)

    #endregion

  } // public class ExtDesk_WebBrowser : Microsoft.Web.WebView2.WinForms.WebView2

} // namespace ExtDeskNet
