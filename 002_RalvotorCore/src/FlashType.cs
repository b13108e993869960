/*
 * Names three flash memory kinds: two NOR variants and NAND.
 */
namespace Ralvotor.Core
{
	public enum FlashType
	{
		Nor_Single,
		Nor_Double,
		Nand
	}
}
