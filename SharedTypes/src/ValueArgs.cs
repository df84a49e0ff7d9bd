using System;

namespace SharedTypes
{
	/// <summary>
	/// Event arguments carrying one value.
	/// </summary>
	public class ValueArgs<T> : EventArgs
	{
		public ValueArgs( T param )
		{
			Param = param;
		}

		public T Param{ get; private set; }
	}
}
