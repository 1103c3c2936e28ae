/*
 * Holds the components container, left null, that Dispose checks.
 */
using IxreRix.Events;

namespace IxreRix
{
    partial class CylerenHfWorkCyclesUserControl
    {
		private System.ComponentModel.Container components = null;
    }
}
