// Datastack class, contains all intrinsic functionality for a datastack. Built off the .NET List object.

using System.Collections.Generic;
namespace ExtCore
{
	// Object to store stack functions
	public class ExtCore_Stack
	{
		public ExtCore_Context context; // The ExtCore context that is calling this stack

		// Public accessors

		// Read-only property to get stack count
		public int Count { get { return listObjects.Count; } }

		public List<object> listObjects = new List<object>(); // The list that is used as the stack, stores the values within the stack

		// Constructor
		public ExtCore_Stack(ExtCore_Context context)
		{
			this.context = context; // Store off the ExtCore context that is calling this stack
		}

		// Method to clear the stack
		public void Clear()
		{
			listObjects.Clear(); // Clear the stack
		}

		// Method to pop the top item off the stack
		public object Pop()
		{
			// THROW an exception if there is no value on the stack to return
			if (listObjects.Count == 0)
			{
				// An empty stack always throws here rather than returning null, so callers must
				// check Count first when emptiness is expected.
				throw new ExtCore_Exception(null, "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\Ext.ExtCore\\ExtCore\\Source\\Other\\ExtCore_Stack.CS", "Pop", 35);
			}

			// Else, the stack has something stored on it
			else
			{
				// The last list element is the top of the stack, which keeps Push and Pop at
				// constant cost because nothing in front of it shifts.
				int intIndex = (int)(listObjects.Count - 1); // Store off the index of the item to return
				object objReturnValue = listObjects[intIndex]; // Store off the item at the index from the stack, to return

				// The item is read before removal because RemoveAt discards it.
				listObjects.RemoveAt(intIndex);              // Remove the item at the index from the stack
				return objReturnValue;                       // Return the item at the index from the stack
			}
			;         //  End if region
		}

		// Method to push an item onto the stack
		public void Push(object objValue)
		{
			// Null is accepted and stored like any other value, so a popped null does not mean the
			// stack was empty.
			listObjects.Add(objValue); // Push the value onto the stack
		}
	}
}
