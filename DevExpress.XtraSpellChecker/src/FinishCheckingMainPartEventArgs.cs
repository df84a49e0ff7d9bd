/*
 * Carries one flag saying whether the remaining part should also be checked; its setter lets a
 * handler replace the constructor's value.
 */
using System;

namespace DevExpress.XtraSpellChecker
{
	public class FinishCheckingMainPartEventArgs : EventArgs {
		bool needCheckRemainingPart;
		public FinishCheckingMainPartEventArgs(bool needCheckRemainingPart) {
			this.needCheckRemainingPart = needCheckRemainingPart;
		}
		public bool NeedCheckRemainingPart { 
			get { return needCheckRemainingPart; }
			set { needCheckRemainingPart = value; }
		}
	}
}
