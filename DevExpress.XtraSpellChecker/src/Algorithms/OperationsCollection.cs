/*
 * Keeps an ordered list of operations, ignores a null or an operation already present without any
 * error, and returns entries by index cast to OperationBase.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraSpellChecker.Algorithms {
	public class OperationsCollection : CollectionBase { 
		public virtual OperationBase this[int index] {
			get { return List[index] as OperationBase; }
		} 
		public virtual void Add(OperationBase operation) {
			if(operation == null || List.Contains(operation))
				return;
			List.Add(operation);
		}
	}
}
