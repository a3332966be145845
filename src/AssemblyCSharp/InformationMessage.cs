/*
 * Holds one short game message as three public strings, one per language, each empty until it is
 * filled. The static factories each build a new instance with fixed texts for one mission or game
 * event. setSurvivalIntialInformer is the exception: it fills the instance it is called on. The
 * getters hand back the stored fields unchanged, so callers pick a language by choosing a getter.
 */
namespace AssemblyCSharp
{
	public class InformationMessage
	{
		public string english=string.Empty;
		public string spanish=string.Empty;
		public string italian=string.Empty;

		public InformationMessage ()
		{
		}

		/// <summary>
		/// Overwrites all three texts of this instance and returns nothing, so any holder of this
		/// same object sees the new texts.
		/// </summary>
		public void setSurvivalIntialInformer(){
			english = "Kill all the zombies to unlock the weapon.";
			spanish = "Asesina a todos los zombies para desbloquear el arma.";
			italian = "Uccida tutte le zombie per aprire l'arma.";
		}

		/// <summary>
		/// Each call returns a fresh instance, so changing one caller's message leaves messages
		/// built by other calls untouched.
		/// </summary>
		public static InformationMessage setMision1Informer(){
			InformationMessage iM = new InformationMessage ();
			iM.english = "Kill all the zombies in the bunker.";
			iM.spanish = "Asesina a todos los zombies del bunker.";
			iM.italian = "Uccidete tutti gli zombie nel bunker.";
			return iM;
		}

		public static InformationMessage setMision4Informer(){
			InformationMessage iM = new InformationMessage ();
			iM.english = "Gets to the output";
			iM.spanish = "Consigue llegar a la salida";
			iM.italian = "Ottiene all'uscita";
			return iM;
		}

		public static InformationMessage setMision2Informer(){
			InformationMessage iM = new InformationMessage ();
			iM.english = "Kill only selected zombies.";
			iM.spanish = "Asesina solo a los zombies seleccionados.";
			iM.italian = "Uccidi solo zombie selezionati.";
			return iM;
		}

		public static InformationMessage setMision5Informer(){
			InformationMessage iM = new InformationMessage ();
			iM.english = "Runaway the bunker before the explosives explode.";
			iM.spanish = "Huye del bunker antes de que exploten los explosivos.";
			iM.italian = "Scappa dal bunker prima di esplosivi esplodono.";
			return iM;
		}

		/// <summary>
		/// Built the same way as the mission factories, but it reports an in-game event rather than
		/// a mission goal.
		/// </summary>
		public static InformationMessage setZombieNoSeleccionado(){
			InformationMessage iM = new InformationMessage ();
			iM.english = "Not selected zombie died...";
			iM.spanish = "Zombie no seleccionado muerto...";
			iM.italian = "Zombie non selezionato è morto...";
			return iM;
		}

		public static InformationMessage setNoBulletsInformer(){
			InformationMessage iM = new InformationMessage ();
			iM.english = "No more bullets left...";
			iM.spanish = "No quedan más balas...";
			iM.italian = "Non più proiettili lasciati...";
			return iM;
		}

		/// <summary>
		/// A language that was never set reads back as string.Empty, not null.
		/// </summary>
		public string getSpanish(){
			return spanish;
		}

		public string getEnglish(){
			return english;
		}

		public string getItalian(){
			return italian;
		}
	}
}
