/*
 * Names of the sound clips for correct input, wrong input and completion.
 */
namespace LorroMex
{
	public class ZahlenketteSounds
	{
		public const string CorrectInput = "ok";
		public const string WrongInput = "ErrorBuzz";
		public const string Ready = "Fertig";
	}
}
