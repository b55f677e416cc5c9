/*
 * Extension methods over the delegate types used for Windows Forms events: they count the handlers
 * in a delegate's invocation list, and they remove a handler while checking that a removal took
 * place. Each GetDelegateCount overload treats a null delegate as zero handlers. The Deregister
 * overloads rely on that: they count before and after the subtraction, so a removal that changes
 * nothing raises ExtCore_Exception. Deregister throws for a null source delegate, while
 * DeregisterAll does nothing for null. The AsyncEventHandler overload does no count check and
 * returns 0.
 */
using System;
using System.Linq;
using System.Web;
using System.ComponentModel;
using System.Windows.Forms;

using ExtCore;

namespace ExtDeskNet
{
	public static class ExtDesk_EventHandler_ExtensionMethods
	{
		/// <summary>
		/// A null delegate means no handler is subscribed, so the count is 0 instead of a
		/// NullReferenceException. Otherwise the count is the length of the invocation list: a
		/// delegate built as a + b + c gives 3.
		/// </summary>
		public static int GetDelegateCount
		(
			this EventHandler eventhandler
		)
		{
			if (eventhandler == null)
			{
				return 0;
			}
			else
			{
				return eventhandler.GetInvocationList().Length;
			}
		}

		/// <summary>
		/// Uses the same null-as-zero rule for CancelEventHandler, so Deregister reads an emptied
		/// list as 0.
		/// </summary>
		public static int GetDelegateCount
		(
			this CancelEventHandler canceleventhandler
		)
		{
			if (canceleventhandler == null)
			{
				return 0;
			}
			else
			{
				return canceleventhandler.GetInvocationList().Length;
			}
		}

		/// <summary>
		/// Counts DragEventHandler subscribers: one handler gives 1, and null gives 0.
		/// </summary>
		public static int GetDelegateCount
		(
			this DragEventHandler drageventhandler
		)
		{
			if (drageventhandler == null)
			{
				return 0;
			}
			else
			{
				return drageventhandler.GetInvocationList().Length;
			}
		}

		/// <summary>
		/// Counts FormClosedEventHandler subscribers by invocation list length, with null counted
		/// as 0.
		/// </summary>
		public static int GetDelegateCount
		(
			this FormClosedEventHandler formclosedeventhandler
		)
		{
			if (formclosedeventhandler == null)
			{
				return 0;
			}
			else
			{
				return formclosedeventhandler.GetInvocationList().Length;
			}
		}

		/// <summary>
		/// Counts FormClosingEventHandler subscribers, with null counted as 0.
		/// </summary>
		public static int GetDelegateCount
		(
			this FormClosingEventHandler formclosingdeventhandler
		)
		{
			if (formclosingdeventhandler == null)
			{
				return 0;
			}
			else
			{
				return formclosingdeventhandler.GetInvocationList().Length;
			}
		}

		/// <summary>
		/// Counts KeyEventHandler subscribers, with null counted as 0.
		/// </summary>
		public static int GetDelegateCount
		(
			this KeyEventHandler keyeventhandler
		)
		{
			if (keyeventhandler == null)
			{
				return 0;
			}
			else
			{
				return keyeventhandler.GetInvocationList().Length;
			}
		}

		/// <summary>
		/// Counts KeyPressEventHandler subscribers, with null counted as 0.
		/// </summary>
		public static int GetDelegateCount
		(
			this KeyPressEventHandler keypresseventhandler
		)
		{
			if (keypresseventhandler == null)
			{
				return 0;
			}
			else
			{
				return keypresseventhandler.GetInvocationList().Length;
			}
		}

		/// <summary>
		/// Counts MouseEventHandler subscribers, with null counted as 0.
		/// </summary>
		public static int GetDelegateCount
		(
			this MouseEventHandler mouseeventhandler
		)
		{
			if (mouseeventhandler == null)
			{
				return 0;
			}
			else
			{
				return mouseeventhandler.GetInvocationList().Length;
			}
		}

		/// <summary>
		/// Counts PaintEventHandler subscribers, with null counted as 0.
		/// </summary>
		public static int GetDelegateCount
		(
			this PaintEventHandler painteventhandler
		)
		{
			if (painteventhandler == null)
			{
				return 0;
			}
			else
			{
				return painteventhandler.GetInvocationList().Length;
			}
		}
		
		/// <summary>
		/// Deregister Async event handler from a EventHandler
		/// </summary>
		public static int Deregister
		(
			this AsyncEventHandler eventhandler,
			AsyncEventHandler eventhandlerRemove
		)
		{
			// A null source is rejected before any subtraction, with an ExtCore_Exception that has
			// a null message.
			if (eventhandler == null)
			{
				throw new ExtCore_Exception
				(
					strMessage: null,
					strPath: @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtDeskNet\ExtDeskNet\Source\Other\ExtDesk_EventHandler_ExtensionMethods.cs",
					strMember: nameof(Deregister),
					intLineNumber: 76
				);
			}
			// No before and after count is taken here. Removing an absent handler passes silently,
			// and the method returns 0 whatever the list held.
			eventhandler -= eventhandlerRemove;
			return 0;
		}

		/// <summary>
		/// Deregister event handler from an EventHandler
		/// </summary>
		public static int Deregister
		(
			this EventHandler eventhandler,
			EventHandler eventhandlerRemove
		)
		{
			// A null source is rejected up front, so the counts below always start from at least
			// one handler.
			if (eventhandler == null)
			{
				throw new ExtCore_Exception
				(
					strMessage: null,
					strPath: @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtDeskNet\ExtDeskNet\Source\Other\ExtDesk_EventHandler_ExtensionMethods.cs",
					strMember: nameof(Deregister),
					intLineNumber: 91
				);
			}
			// Delegate subtraction removes the last matching occurrence. When nothing matches, it
			// leaves the list unchanged, which the count comparison below detects.
			int beforeRemoveCount = eventhandler.GetDelegateCount();
			eventhandler -= eventhandlerRemove;
			int afterRemoveCount = eventhandler.GetDelegateCount();

			// Equal counts mean nothing matched. This includes a null eventhandlerRemove, because
			// subtracting null returns the delegate unchanged. Example: with 3 handlers and an
			// absent one removed, the count stays 3 and this throws.
			if (afterRemoveCount == beforeRemoveCount)
			{
				throw new ExtCore_Exception
				(
					strMessage: "Delegate was not present in EventHandler invocation list -- unable to remove",
					strPath: @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtDeskNet\ExtDeskNet\Source\Other\ExtDesk_EventHandler_ExtensionMethods.cs",
					strMember: nameof(Deregister),
					intLineNumber: 97
				);
			}
			else
			{
				// Returns the count left after removal. Removing the only handler makes the
				// delegate null, which GetDelegateCount reports as 0, so 1 before gives 0 here.
				return afterRemoveCount;
			}
		}

		/// <summary>
		/// Deregister event handler from an CancelEventHandler
		/// </summary>
		public static int Deregister
		(
			this CancelEventHandler canceleventhandler,
			CancelEventHandler canceleventhandlerRemove
		)
		{
			// A null CancelEventHandler throws instead of counting as empty.
			if (canceleventhandler == null)
			{
				throw new ExtCore_Exception
				(
					strMessage: null,
					strPath: @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtDeskNet\ExtDeskNet\Source\Other\ExtDesk_EventHandler_ExtensionMethods.cs",
					strMember: nameof(Deregister),
					intLineNumber: 105
				);
			}
			int beforeRemoveCount = canceleventhandler.GetDelegateCount();
			canceleventhandler -= canceleventhandlerRemove;
			int afterRemoveCount = canceleventhandler.GetDelegateCount();

			// Unchanged counts mean the handler was not in the list, so the method throws instead
			// of returning.
			if (afterRemoveCount == beforeRemoveCount)
			{
				throw new ExtCore_Exception
				(
					strMessage: "Delegate was not present in EventHandler invocation list -- unable to remove",
					strPath: @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtDeskNet\ExtDeskNet\Source\Other\ExtDesk_EventHandler_ExtensionMethods.cs",
					strMember: nameof(Deregister),
					intLineNumber: 111
				);
			}
			else
			{
				// Example: two subscribers with one removed returns 1.
				return afterRemoveCount;
			}
		}

		/// <summary>
		/// Deregister event handler from an DragEventHandler
		/// </summary>
		public static int Deregister
		(
			this DragEventHandler drageventhandler,
			DragEventHandler drageventhandlerRemove
		)
		{
			// A null DragEventHandler throws; only a non-null list is compared.
			if (drageventhandler == null)
			{
				throw new ExtCore_Exception
				(
					strMessage: null,
					strPath: @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtDeskNet\ExtDeskNet\Source\Other\ExtDesk_EventHandler_ExtensionMethods.cs",
					strMember: nameof(Deregister),
					intLineNumber: 119
				);
			}
			int beforeRemoveCount = drageventhandler.GetDelegateCount();
			drageventhandler -= drageventhandlerRemove;
			int afterRemoveCount = drageventhandler.GetDelegateCount();

			// An absent or null handler leaves the count unchanged, which triggers the exception.
			if (afterRemoveCount == beforeRemoveCount)
			{
				throw new ExtCore_Exception
				(
					strMessage: "Delegate was not present in EventHandler invocation list -- unable to remove",
					strPath: @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtDeskNet\ExtDeskNet\Source\Other\ExtDesk_EventHandler_ExtensionMethods.cs",
					strMember: nameof(Deregister),
					intLineNumber: 125
				);
			}
			else
			{
				return afterRemoveCount;
			}
		}

		/// <summary>
		/// Deregister event handler from an FormClosedEventHandler
		/// </summary>
		public static int Deregister
		(
			this FormClosedEventHandler formclosedeventhandler,
			FormClosedEventHandler formclosedeventhandlerRemove
		)
		{
			// A null FormClosedEventHandler throws before counting.
			if (formclosedeventhandler == null)
			{
				throw new ExtCore_Exception
				(
					strMessage: null,
					strPath: @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtDeskNet\ExtDeskNet\Source\Other\ExtDesk_EventHandler_ExtensionMethods.cs",
					strMember: nameof(Deregister),
					intLineNumber: 133
				);
			}
			int beforeRemoveCount = formclosedeventhandler.GetDelegateCount();
			formclosedeventhandler -= formclosedeventhandlerRemove;
			int afterRemoveCount = formclosedeventhandler.GetDelegateCount();

			if (afterRemoveCount == beforeRemoveCount)
			{
				throw new ExtCore_Exception
				(
					strMessage: "Delegate was not present in EventHandler invocation list -- unable to remove",
					strPath: @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtDeskNet\ExtDeskNet\Source\Other\ExtDesk_EventHandler_ExtensionMethods.cs",
					strMember: nameof(Deregister),
					intLineNumber: 139
				);
			}
			else
			{
				// Removing a multi-handler delegate drops the count by its contiguous sublist
				// length when present.
				return afterRemoveCount;
			}
		}

		/// <summary>
		/// Deregister event handler from an FormClosingEventHandler
		/// </summary>
		public static int Deregister
		(
			this FormClosingEventHandler formclosingeventhandler,
			FormClosingEventHandler formclosingeventhandlerRemove
		)
		{
			// A null FormClosingEventHandler throws before counting.
			if (formclosingeventhandler == null)
			{
				throw new ExtCore_Exception
				(
					strMessage: null,
					strPath: @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtDeskNet\ExtDeskNet\Source\Other\ExtDesk_EventHandler_ExtensionMethods.cs",
					strMember: nameof(Deregister),
					intLineNumber: 147
				);
			}
			int beforeRemoveCount = formclosingeventhandler.GetDelegateCount();
			formclosingeventhandler -= formclosingeventhandlerRemove;
			int afterRemoveCount = formclosingeventhandler.GetDelegateCount();

			// Equal counts mean no removal happened.
			if (afterRemoveCount == beforeRemoveCount)
			{
				throw new ExtCore_Exception
				(
					strMessage: "Delegate was not present in EventHandler invocation list -- unable to remove",
					strPath: @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtDeskNet\ExtDeskNet\Source\Other\ExtDesk_EventHandler_ExtensionMethods.cs",
					strMember: nameof(Deregister),
					intLineNumber: 153
				);
			}
			else
			{
				return afterRemoveCount;
			}
		}

		/// <summary>
		/// Deregister event handler from an KeyEventHandler
		/// </summary>
		public static int Deregister
		(
			this KeyEventHandler keyeventhandler,
			KeyEventHandler keyeventhandlerRemove
		)
		{
			// A null KeyEventHandler throws before counting.
			if (keyeventhandler == null)
			{
				throw new ExtCore_Exception
				(
					strMessage: null,
					strPath: @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtDeskNet\ExtDeskNet\Source\Other\ExtDesk_EventHandler_ExtensionMethods.cs",
					strMember: nameof(Deregister),
					intLineNumber: 161
				);
			}
			int beforeRemoveCount = keyeventhandler.GetDelegateCount();
			keyeventhandler -= keyeventhandlerRemove;
			int afterRemoveCount = keyeventhandler.GetDelegateCount();

			if (afterRemoveCount == beforeRemoveCount)
			{
				throw new ExtCore_Exception
				(
					strMessage: "Delegate was not present in EventHandler invocation list -- unable to remove",
					strPath: @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtDeskNet\ExtDeskNet\Source\Other\ExtDesk_EventHandler_ExtensionMethods.cs",
					strMember: nameof(Deregister),
					intLineNumber: 167
				);
			}
			else
			{
				// Returns the remaining count, which may be 0 once the last handler is gone.
				return afterRemoveCount;
			}
		}

		/// <summary>
		/// Deregister event handler from an KeyPressEventHandler
		/// </summary>
		public static int Deregister
		(
			this KeyPressEventHandler keypresseventhandler,
			KeyPressEventHandler keypresseventhandlerRemove
		)
		{
			// A null KeyPressEventHandler throws before counting.
			if (keypresseventhandler == null)
			{
				throw new ExtCore_Exception
				(
					strMessage: null,
					strPath: @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtDeskNet\ExtDeskNet\Source\Other\ExtDesk_EventHandler_ExtensionMethods.cs",
					strMember: nameof(Deregister),
					intLineNumber: 175
				);
			}
			int beforeRemoveCount = keypresseventhandler.GetDelegateCount();
			keypresseventhandler -= keypresseventhandlerRemove;
			int afterRemoveCount = keypresseventhandler.GetDelegateCount();

			if (afterRemoveCount == beforeRemoveCount)
			{
				throw new ExtCore_Exception
				(
					strMessage: "Delegate was not present in EventHandler invocation list -- unable to remove",
					strPath: @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtDeskNet\ExtDeskNet\Source\Other\ExtDesk_EventHandler_ExtensionMethods.cs",
					strMember: nameof(Deregister),
					intLineNumber: 181
				);
			}
			else
			{
				return afterRemoveCount;
			}
		}

		/// <summary>
		/// Deregister event handler from an MouseEventHandler
		/// </summary>
		public static int Deregister
		(
			this MouseEventHandler mouseeventhandler,
			MouseEventHandler mouseeventhandlerRemove
		)
		{
			// A null MouseEventHandler throws before counting.
			if (mouseeventhandler == null)
			{
				throw new ExtCore_Exception
				(
					strMessage: null,
					strPath: @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtDeskNet\ExtDeskNet\Source\Other\ExtDesk_EventHandler_ExtensionMethods.cs",
					strMember: nameof(Deregister),
					intLineNumber: 189
				);
			}
			int beforeRemoveCount = mouseeventhandler.GetDelegateCount();
			mouseeventhandler -= mouseeventhandlerRemove;
			int afterRemoveCount = mouseeventhandler.GetDelegateCount();

			// Equal counts mean no removal happened.
			if (afterRemoveCount == beforeRemoveCount)
			{
				throw new ExtCore_Exception
				(
					strMessage: "Delegate was not present in EventHandler invocation list -- unable to remove",
					strPath: @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtDeskNet\ExtDeskNet\Source\Other\ExtDesk_EventHandler_ExtensionMethods.cs",
					strMember: nameof(Deregister),
					intLineNumber: 195
				);
			}
			else
			{
				return afterRemoveCount;
			}
		}

		/// <summary>
		/// Deregister event handler from an PaintEventHandler
		/// </summary>
		public static int Deregister
		(
			this PaintEventHandler painteventhandler,
			PaintEventHandler painteventhandlerRemove
		)
		{
			// A null PaintEventHandler throws before counting.
			if (painteventhandler == null)
			{
				throw new ExtCore_Exception
				(
					strMessage: null,
					strPath: @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtDeskNet\ExtDeskNet\Source\Other\ExtDesk_EventHandler_ExtensionMethods.cs",
					strMember: nameof(Deregister),
					intLineNumber: 203
				);
			}
			int beforeRemoveCount = painteventhandler.GetDelegateCount();
			painteventhandler -= painteventhandlerRemove;
			int afterRemoveCount = painteventhandler.GetDelegateCount();

			// Equal counts mean no removal happened.
			if (afterRemoveCount == beforeRemoveCount)
			{
				throw new ExtCore_Exception
				(
					strMessage: "Delegate was not present in EventHandler invocation list -- unable to remove",
					strPath: @"C:\Users\torvonia\source\repos\Ext.TrailBlazer\Ext.ExtDeskNet\ExtDeskNet\Source\Other\ExtDesk_EventHandler_ExtensionMethods.cs",
					strMember: nameof(Deregister),
					intLineNumber: 209
				);
			}
			else
			{
				return afterRemoveCount;
			}
		}

		/// <summary>
		/// Unlike Deregister, this method accepts a null delegate and does nothing with it.
		/// </summary>
		public static void DeregisterAll
		(
			this EventHandler eventhandler
		)
		{
			if (eventhandler != null)
			{
				// The invocation list is copied to an array first, so the loop walks a fixed set
				// of handlers.
				Delegate[] delegateList = eventhandler.GetInvocationList();

				foreach (Delegate d in delegateList)
				{
					// Each call receives the same eventhandler local, which this loop never
					// reassigns. Every single-entry d is therefore matched against the full list,
					// and the count check passes. Each entry has the delegate's own type, so the
					// as-cast yields an EventHandler.
					eventhandler.Deregister(d as EventHandler);
				}
			}
		}
	}
}
