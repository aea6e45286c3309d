/*
 * Processes a piece switch and produces combo effects for a piece.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IComboEffectManager
	{
		void ProcessSwitch(SwitchPiecesVO pieces);

		void ProduceComboEffect(BoardPieceVO piece);
	}
}
