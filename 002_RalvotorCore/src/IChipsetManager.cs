/*
 * Registry contract that takes supported chipsets one at a time through Add.
 */
namespace Ralvotor.Core
{
	public interface IChipsetManager
	{
		void Add(IChipset chipset);
	}
}
