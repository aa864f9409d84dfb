/*
 * Declares two empty classes that hold no state and define no behaviour.
 */
namespace vc.cppcli.modopts
{
	internal class IsChar16_t
	{
		public IsChar16_t()
		{
		}
	}
	internal class IsChar32_t
	{
		public IsChar32_t()
		{
		}
	}
}
