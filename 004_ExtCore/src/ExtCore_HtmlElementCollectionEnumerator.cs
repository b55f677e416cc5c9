/*
 * Walks an ExtCore_HtmlElementCollection by index for foreach. MoveNext advances Position and
 * checks it against Owner.Count, Current fetches the element at that position through GetElement,
 * and Reset returns to before the first element.
 */
using System;
using System.Collections;
namespace ExtCore {
    public class ExtCore_HtmlElementCollectionEnumerator: IEnumerator {
        public object Current {
            get {
                // Position is passed to GetElement without a check, so Current should be read only
                // after MoveNext has returned true.
                return Owner.GetElement(Position);
            }
        }
        public int Position = -1;
        public ExtCore_Context context;
        public ExtCore_HtmlElementCollection Owner;

        /// Constructor
        public ExtCore_HtmlElementCollectionEnumerator(ExtCore_Context context, ExtCore_HtmlElementCollection htmlelementcollection) {
            this.context = context;
            Owner = htmlelementcollection;
        }

        /// Methods
        public bool MoveNext() {
            // Count is read on every call. With a count of 2, positions 0 and 1 return true and 2
            // returns false. Position keeps rising on later calls.
            Position++;
            if (Position < Owner.Count) {
                return true;
            } else {
                return false;
            }
            // End of Method
        }

        public void Reset() {
            // Position is set to -1, so the next MoveNext lands on index 0.
            Position = -1;
            // End of Method
        }
    }
}
