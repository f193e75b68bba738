// Stand-in for the maker's WelmeLio.Core library: holds back an event while held and says whether one is owed at release.
namespace WelmeLio.Core.Events
{
	public class HoldState
	{
		private readonly object _objLock = new object();
		private int _intHolds;
		private bool _bEventPending;

		/// <summary>
		/// Holds nest; each Hold needs its own Release.
		/// </summary>
		public void Hold()
		{
			lock (_objLock)
				_intHolds++;
		}

		/// <summary>
		/// True when not held. While held, records that an event was asked for and returns false.
		/// </summary>
		public bool EventTest()
		{
			lock (_objLock)
			{
				if (_intHolds == 0)
					return true;
				_bEventPending = true;
				return false;
			}
		}

		/// <summary>
		/// True when this ends the last hold and an event was asked for meanwhile.
		/// </summary>
		public bool Release()
		{
			lock (_objLock)
			{
				if (_intHolds == 0)
					return false;
				_intHolds--;
				if (_intHolds > 0 || !_bEventPending)
					return false;
				_bEventPending = false;
				return true;
			}
		}
	}
}
