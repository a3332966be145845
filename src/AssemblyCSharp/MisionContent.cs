/*
 * Holds the briefing text for forty numbered missions in English, Spanish and Italian as public
 * static strings, and returns them by language code and mission number. getContent picks one of
 * three per-language lookups from the language code, and each lookup is a switch that maps the
 * numbers 1 to 40 to the matching field. getTitle calls getContent and keeps only the part before
 * the first '|'. Each string is laid out as "title | body", with embedded "\n" breaks that set
 * where the text wraps. A language code that matches no case, or a number outside 1 to 40, gives
 * an empty string rather than an exception.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Every member that carries data or behaviour is static, so callers use the class name
	/// directly; an instance has no state of its own.
	/// </summary>
	public class MisionContent
	{
		/// <summary>
		/// The constructor does nothing, and no instance is needed for any lookup in this class.
		/// </summary>
		public MisionContent ()
		{
		}

		/// <summary>
		/// Field names are a two-letter language prefix (en, es, it) followed by the mission
		/// number, and the three switch methods below depend on that pairing. Adding a mission
		/// means adding three fields and one case in each switch; otherwise that language returns
		/// an empty string for the new number. The text before the first '|' is the title that
		/// getTitle extracts, so a title must not itself contain '|'. The "\n" sequences are
		/// literal line breaks in the displayed text, so editing a sentence can change how the
		/// later lines wrap.
		/// </summary>
		public static string en1="The Rescuer | Year 2050, mankind has been overrun by zombies. A military\nspecialist team has managed to go locking up all the zombies in different bunkers\naround the world. Now looking for someone to take care to clean all these bunkers. \nYou're one of the elect, but thou must submit to a test. Kill all the zombies in this \nbunker to pass the exam. Luck!";
		/// <summary>
		/// The Spanish entry for mission 1 is returned by getSpanishContent(1). Like the other
		/// entries, it keeps the title-then-'|' layout, so getTitle works the same way for every
		/// language.
		/// </summary>
		public static string es1="El Salvador | Año 2050, la humanidad ha sido invadida por los zombies.\nUn equipo especializado de militares ha conseguido ir encerrando a todos los zombies \nen distintos búnkers alrededor del mundo. Ahora buscan a alguien que se encargue de\nlimpiar todos estos búnkers. Tú eres uno de los elegidos, pero antes habrás de \nsometerte a una prueba. Acaba con todos los zombies de este búnker para superar el\nexamen. Suerte!";
		/// <summary>
		/// In this entry the bar comes straight after the title with no space before it, so
		/// getTitle returns "Il Salvatore" with no trailing blank, while the body part starts with
		/// a space. In the English entry above, the title comes back as "The Rescuer " with a
		/// trailing space. Callers that compare or centre titles see this difference unless they
		/// trim the result.
		/// </summary>
		public static string it1="Il Salvatore| l'anno 2050, il genere umano è stato invaso dagli zombie.\nUn team di specialisti militari è riuscito ad andare a rinchiudere tutti gli zombie in\ndiversi bunker in tutto il mondo. Ora alla ricerca di qualcuno che si prenda cura di \npulire tutti questi bunker. Tu sei uno degli eletti, ma tu devi sottoporre a un test. \nUccidete tutti gli zombie in questo bunker per superare l'esame. Luck!";
		/// <summary>
		/// From mission 2 onward, the fields come in groups of three, one per language for the same
		/// mission number, in the order en, es, it. getContent picks among the three by the
		/// language code.
		/// </summary>
		public static string en2="Barcelona Bunker | Congratulations, after your trial you have a specialized \ngroup assessed as fit to carry out the mission. You start in Barcelona. Here we have \nlittle ammunition so murderous zombies only to indicate you and the rest of those who\nremain will leave them to die. Luck!";
		public static string es2="Búnker de Barcelona | Enhorabuena, después de tu prueba un grupo \nespecializado te ha evaluado como apto para llevar a cabo la misión. Empezarás en \nBarcelona. Aquí tenemos poca munición así que asesina solo a los zombies que te indicamos\ny el resto de los que queden los dejaremos morir. Suerte!";
		public static string it2="Barcellona Bunker | Congratulazioni, dopo il periodo di prova si \ndispone di un gruppo specializzato valutato come idoneo a svolgere la missione. Si avvia\na Barcellona. Qui abbiamo poche munizioni in modo da zombie assassini solo per indicare \nvoi e il resto di coloro che rimangono sarà lasciarli morire. Luck!";
		public static string en3="Bunker Paris | Good work in Barcelona! Now get to go to Paris. There\nare too many zombies in that bunker. We use a different technique. This bunker is full of\nbombs, the problem is that someone has to turn them from within. So when you get time \nflees you indicate that when the time explode. Luck!";
		public static string es3="Búnker de París | Buen trabajo en Barcelona! Ahora toca ir a París.\nHay demasiados zombies en ese búnker. Utilizaremos otra técnica diferente. Este búnker \nesta repleto de bombas, el problema es que alguien tiene que activarlas desde dentro.\nAsí que cuando entres huye en el tiempo que te indicamos porque cuando pase el tiempo\nexplotarán. Suerte!";
		public static string it3="Bunker Paris | Buon lavoro a Barcellona! Ora ottenere di andare a\nParigi. Ci sono troppi zombie in quel bunker. Usiamo una tecnica diversa. Questo \nbunker è pieno di bombe, il problema è che qualcuno deve trasformare dal di dentro.\nCosì, quando si ottiene il tempo fugge si indica che quando il tempo esplodere. Luck!";
		public static string en4="Belgrade Bunker | After much work these a little hurt but we \nmust continue to work tirelessly. You're hurt but you have to get away from the \nbunker. After detonate some explosives to clear the bunker. Be careful, because a \nsingle attack can be deadly. Luck!";
		public static string es4="Búnker de Belgrado | Después de tanto trabajo estas un poco\nherido pero hemos de seguir trabajando sin descanso. Estás herido pero tienes que\nconseguir huir del búnker. Después detonaremos unos explosivos para limpiar el \nbúnker. Cuidado, porque un solo ataque puede ser mortal. Suerte!";
		public static string it4="Belgrado Bunker | Dopo tanto lavoro di questi un po 'male, ma\ndobbiamo continuare a lavorare senza sosta. Sei ferito, ma si deve fuggire dal \nbunker. Dopo detonare dell'esplosivo per cancellare il bunker. Fate attenzione, \nperché un singolo attacco può essere mortale. Luck!";
		public static string en5="Bunker of Venice | Good work in Belgrade. Then I moved to \nVenice. There you will find something different to what you see now. Zombies find\nmuch more powerful and great. I will do more damage and be harder murder. Luck!";
		public static string es5="Búnker de Venecia | Buen trabajo en Belgrado. A continuación \nte trasladamos a Venecia. Ahí vas a encontrar algo diferente a lo que has visto \nahora. Encontrarás zombies mucho más poderosos y grandes. Te harán más daño y \ntambién será más difícil asesinarlos. Suerte!";
		public static string it5="Bunker di Venezia | Buon lavoro a Belgrado. Poi mi sono\ntrasferito a Venezia. Vi si possono trovare qualcosa di diverso da quello che si\nvede ora. Zombies trovano molto più potente e grande. Farò più danni ed \nomicidio più difficile. Luck!";
		public static string en6="Bunker of Morocco | I I have to report that governments \naround the world are recognizing your work publicly. Congratulations, you is \ngrateful humanity. But there is still much work to do. Killing all the zombies\nin the bunker of Morocco. Luck!";
		public static string es6="Búnker de Marruecos | Te tengo que comunicar que los gobiernos\nde todo el mundo están reconociendo tu trabajo públicamente. Enhorabuena, la \nhumanidad te esta agradecida. Pero aún queda mucho trabajo por hacer. Asesina a \ntodos los zombies del búnker de Marruecos. Suerte!";
		public static string it6="Bunker del Marocco | Io devo riferire che i governi di \ntutto il mondo stanno riconoscendo il lavoro pubblico. Complimenti, è l'umanità \nriconoscente. Ma c'è ancora molto lavoro da fare. Uccidere tutti gli zombie nel \nbunker del Marocco. Luck!";
		/// <summary>
		/// This title is followed by "|'re", so the body begins straight after the bar with no
		/// space. getTitle still returns "Bunker London " because it splits only on the bar
		/// character.
		/// </summary>
		public static string en7="Bunker London |'re hurt but no time to lose. We've \nalready moved to London bunker. Get out alive and will wait on the output to heal\nthe wounds you have. Remember now a single attack can be deadly. Luck!";
		public static string es7="Búnker de Londres | Estas herido pero no hay tiempo que \nperder. Ya te hemos trasladado al búnker de Londres. Consigue salir con vida y te\nesperaremos en la salida para curarte las heridas que tengas. Recuerda ahora un \nsolo ataque puede llegar a ser mortal. Suerte!";
		public static string it7="Bunker Londra | 're del male ma non c'è tempo da \nperdere. Abbiamo già trasferiti a Londra bunker. Esca viva e attenderà sull'uscita \ndi guarire le ferite che hai. Ricordate ora un singolo attacco può essere mortale. \nLuck!";
		public static string en8="Vienna Bunker | Let's keep working! Right now you\njust move to Vienna. Here we have locked a lot of zombies so be prepared to kill. \nEncouragement this will end soon if we continue at this pace. Luck!";
		public static string es8="Búnker de Viena | Sigamos trabajando! Ahora mismo\nte acabamos de trasladar a Viena. Ahí tenemos encerrados una gran cantidad de zombies\nasí que prepárate para matar. Ánimos esto acabará pronto si seguimos a este ritmo.\nSuerte!";
		public static string it8="Vienna Bunker | Cerchiamo di continuare a lavorare!\nIn questo momento è solo trasferirsi a Vienna. Qui abbiamo bloccato un sacco di zombie\nquindi preparatevi a uccidere. Incoraggiamento questo finirà presto se continuiamo di\nquesto passo. Luck!";
		public static string en9="Bunker Zurich | Good work in Vienna. Now I have to \ngo to Zurich. In Zurich we have to kill the zombies just indicated. We will do what we \ndid in Barcelona, the remaining zombies let them die alone locked up over the years. \nLuck!";
		public static string es9="Búnker de Zurich | Buen trabajo en Viena. Ahora te \ntoca ir a Zurich. En Zurich tendremos que asesinar solo a los zombies indicados.\nHaremos lo mismo que hicimos en Barcelona, los zombies que queden dejaremos que\nse mueran solos encerrados a lo largo de los años. Suerte!";
		public static string it9="Bunker Zurigo | Buon lavoro a Vienna. Ora devo andare\na Zurigo. A Zurigo dobbiamo uccidere gli zombie appena indicati. Faremo quello \nche abbiamo fatto a Barcellona, i restanti zombie lasciarli morire da solo \nrinchiuso nel corso degli anni. Luck!";
		public static string en10="Bunker Munich | Now you're moving and the city of \nMunich. Here there will be a long time, especially because you have to run as fast as\npossible because the bunker is filled bombs. Walk out the door will activate. Luck!";
		public static string es10="Búnker de Munich | Ahora te estamos trasladando ya a \nla ciudad de Munich. Aquí no estaremos mucho tiempo, sobretodo porque tienes que huir\nlo más rápido posible ya que el búnker esta lleno bombas. Al salir por la puerta las \nactivaremos. Suerte!";
		public static string it10="Bunker Monaco | Ora si sta spostando e \nla città di Monaco. Qui ci sarà un lungo periodo di tempo, soprattutto perché\nsi deve correre il più velocemente possibile, perché il bunker è pieno bombe. Uscite \ndalla porta si attiva. Luck!";
		public static string en11="Geneva Bunker | Now have to go to Geneva. Remember\nthe Venice bunker zombies? For in Geneva are locked the same types of zombies. Remember\nyou will be much more complicated murder. Luck!";
		public static string es11="Búnker de Ginebra | Ahora toca ir hacia Ginebra. \n¿Recuerdas los zombies del búnker de Venecia? Pues en Ginebra están encerrados los\nmismos tipos de zombies. Recuerda que será mucho más complicado asesinarlos. \nSuerte!";
		public static string it11="Ginevra Bunker | Ora devo andare a Ginevra. Ricordate\nil bunker zombie Venezia? Per di Ginevra sono bloccati gli stessi tipi di zombi. \nRicordati che sarai l'omicidio molto più complicato. Luck!";
		public static string en12="Vancouver Bunker | Welcome to Vancouver, but you\nknow that this visit will not be just tourist. Killing the zombies just as we may and do \nnot touch others. Let's murder the most powerful and let die those who are in worse shape.\nLuck!";
		public static string es12="Búnker de Vancouver | Bienvenido a Vancouver, aunque\nya sabes que esta visita no va  a ser precisamente turística. Asesina solo a los \nzombies que te indiquemos y no toques a los demás. Vamos a asesinar a los mas poderosos\ny dejar morir a los que estén en peor estado. Suerte!";
		public static string it12="Vancouver Bunker | Benvenuti a Vancouver, ma si sa che\nquesta visita non sarà solo turistico. Uccidere gli zombie proprio come noi possiamo e non \ntoccare gli altri. Diamo omicidio la più potente e lasciar morire coloro che sono in \ncondizioni peggiori. Luck!";
		public static string en13="Bunker Melbourne | We wait at the airport for your new\ndestination, Melbourne. In Melbourne bunker settled a lot of bombs but so far have not found\nanyone to go activate and run so I will be very happy to receive you. Luck!";
		public static string es13="Búnker de Melbourne | Te esperamos en el aeropuerto para tu\nnuevo destino, Melbourne. En el búnker de Melbourne se instalaron una gran cantidad de \nbombas pero de momento aún no encontraron a nadie para entrar activarlas y salir corriendo\nasí que estarán muy contentos de recibirte. Suerte!";
		public static string it13="Bunker Melbourne | Vi aspettiamo in aeroporto per la vostra\nnuova destinazione, Melbourne. A Melbourne bunker risolto un sacco di bombe, ma finora non ho \ntrovato nessuno per andare attivare ed eseguire così sarò molto felice di accogliervi. Luck!";
		public static string en14="Bunker Sydney | We changed continent. Now it work in Sydney.\nHere you will have to kill all the zombies you encounter. There are many zombies but you also \nhave provided much ammunition. Luck!";
		public static string es14="Búnker de Sydney | Cambiamos de continente. Ahora toca\ntrabajar en Sydney. Aquí tendrás que acabar con todos los zombies que encuentres. Hay muchos \nzombies pero también te hemos proporcionado mucha munición. Suerte!";
		public static string it14="Bunker Sydney | Abbiamo cambiato continente. Ora funziona\na Sydney. Qui dovrete uccidere tutti gli zombie che incontrate. Ci sono tanti zombie, ma si hanno \nanche fornito molto munizioni. Luck!";
		public static string en15="Ottawa Bunker | Continue on with the mission. After so much\ntime touring the bunkers will have to make a visit to the hospital to heal wounds but right now \nwe can not take you because we need to exploit the Ottawa explosives bunker. Join Run and activate\nthe explosives at the end. Luck!";
		public static string es15="Búnker de Ottawa | Seguimos adelante con la misión. Después \nde tanto tiempo recorriendo los búnkers tendrás que hacer una visita al hospital para curar las \nheridas pero ahora mismo no podremos llevarte porque necesitamos explotar los explosivos del búnker \nde Ottawa. Entra, corre y activaremos los explosivos al final. Suerte!";
		public static string it15="Ottawa Bunker | Proseguire con la missione. Dopo tanto tempo \nvisitare i bunker dovranno fare una visita in ospedale per curare le ferite, ma in questo momento \nnon siamo in grado di prendere, perché abbiamo bisogno di sfruttare la esplosivi Ottawa bunker. \nUnisciti Esegui e attivare gli esplosivi alla fine. Luck!";
		public static string en16="Bunker Amsterdam | Your feat is already known worldwide, but\nonly if you complete legend will be your mission to complete so there is no time for celebration\nuntil you have finished cleaning all the bunkers. In Amsterdam you will have to kill the \nzombies just as we may remember that the limits are not should not be killed. Luck!";
		public static string es16="Búnker de Amsterdam | Tu hazaña es ya conocida por todo el mundo, pero solo serás leyenda si \ncompletas tu misión al completo así que no hay tiempo para celebraciones hasta que no hayas acabado \nde limpiar todos los búnkers. En Amsterdam tendrás que asesinar solo a los zombies que te indiquemos,\nrecuerda que los que no estén indicados no deben ser asesinados. Suerte!";
		public static string it16="Bunker Amsterdam | La tua impresa è già noto in tutto il mondo,\nma solo se si leggenda completa sarà la vostra missione per completare così non c'è tempo per \nfesteggiare fino a completare la pulizia di tutti i bunker. Ad Amsterdam dovrete uccidere gli\nzombie come possiamo ricordare che i limiti sono non dovrebbero non essere uccisi. Luck!";
		public static string en17="Bunker Madrid | In Madrid we have developed concentrated more \nzombies than usual, you will see that they will exceed in height twice. Go carefully and hope\nyou've changed because the first weapon you provide will not be enough. Luck!";
		public static string es17="Búnker de Madrid | En Madrid tenemos concentrados zombies mucho\nmás desarrollados de lo normal, podrás ver que estos te superan en altura el doble. Vete con\ncuidado y espero que hayas cambiado de arma porque la primera que te proporcionamos no será \nsuficiente. Suerte!";
		public static string it17="Bunker Madrid | A Madrid abbiamo sviluppato concentrati più \nzombie del solito, si vedrà che essi supereranno in altezza due volte. Vai attenzione e spero\nche hai cambiato perché la prima arma che fornisci non sarà sufficiente. Luck!";
		public static string en18="Brussels Bunker | It's time to go to Brussels. We must notify\nyou that we have been leaving the bunkers more dangerous to the end so do not be surprised if \nthe aggressiveness of zombies increases bunker bunker. We have great confidence in you. \nKilling all the zombies you encounter. Luck!";
		public static string es18="Búnker de Bruselas | Es momento de ir a Bruselas. Tenemos que\nnotificarte que hemos estado dejando los búnkers más peligrosos para el final así que no te \nextrañes si la agresividad de los zombies aumenta búnker a búnker. Tenemos una gran confianza \nen ti. Asesina a todos los zombies que encuentres. Suerte!";
		public static string it18="Bruxelles Bunker | E 'ora di andare a Bruxelles. Dobbiamo \navvisare che ci sono state lasciando il bunker più pericolosi fino alla fine, quindi non \nstupitevi se l'aggressività di zombie aumenta bunker bunker. Abbiamo grande fiducia in voi. \nUccidere tutti gli zombie che incontrate. Luck!";
		public static string en19="Bunker Toronto | We are almost half of your mission. We\nhad 40 bunkers to empty and now we only have 22. In Toronto bunker just have to kill the \nzombies you indicate. Good luck and keep it up!";
		public static string es19="Búnker de Toronto | Estamos casi en la mitad de tu misión. \nTeníamos 40 búnkers que vaciar y ahora solo nos quedan 22. En el búnker de Toronto tendrás que\nasesinar solo a los zombies que te indiquemos. Suerte y sigue así!";
		public static string it19="Bunker Toronto | Siamo quasi la metà della vostra missione.\nAbbiamo avuto 40 bunker a vuoto e ora abbiamo solo 22. A Toronto bunker resta che uccidere gli \nzombie si indica. In bocca al lupo e continuate così!";
		public static string en20="Beijing Bunker | After all that work you a little hurt.\nBut you know there is no time to stop to rest. We call on doctors to come to the output of this \nbunker. Get out alive without receiving much damage in the bunker in Beijing and you see a doctor.\nLuck!";
		public static string es20="Búnker de Pekín | Después de tanto trabajo estás un poco \nherido. Pero ya sabes que no hay tiempo parar descansar. Hemos llamado a los médicos para que acudan\na la salida de este búnker. Consigue salir con vida sin recibir mucho daño en el búnker de Pekín y \nte verá un médico. Suerte!";
		public static string it20="Pechino Bunker | Dopo tutto quello che funziona un po 'male.\nMa sai che non c'è tempo per fermarsi a riposare. Invitiamo i medici a venire con l'uscita di questo\nbunker. Uscire vivo senza ricevere molti danni nel bunker a Pechino e si vede un medico. Luck!";
		public static string en21="Bunker Atlanta | All governments are recognizing your homework.\nYou are known around the world but you can only enjoy the glory if you just do your job and no time \nto party. Go ahead and enter the bunker Atlanta and kill all these creatures. Luck!";
		public static string es21="Búnker de Atlanta | Todos los gobiernos siguen reconociendo\ntu tarea. Eres conocido en todo el mundo pero solo podrás disfrutar de la gloria si acabas tu misión y\npara ello no hay tiempo de fiesta. Adelante, entra en el búnker de Atlanta y acaba con todos esos seres.\nSuerte!";
		public static string it21="Bunker Atlanta | Tutti i governi stanno riconoscendo i compiti\na casa. Lei è conosciuto in tutto il mondo, ma si può godere solo la gloria se lo farete il vostro lavoro\ne non c'è tempo per festeggiare. Vai avanti e entrare nel bunker di Atlanta e uccidere tutte queste \ncreature. Luck!";
		public static string en22="San Diego Bunker | Your feat is still the main topic of conversation\nin every corner of the world. Humanity is calmer since I know you're working on all these beings end.\nNow clear the bunker San Diego. Luck!";
		public static string es22="Búnker de San Diego | Tu hazaña está siendo el tema de conversación\nprincipal en todos los rincones del mundo. La humanidad está más tranquila desde que sabe que estás \ntrabajando en acabar con todos estos seres. Ahora a limpiar el búnker de San Diego. Suerte!";
		public static string it22="San Diego Bunker | Il tuo talento è ancora il principale \nargomento di conversazione in ogni angolo del mondo. L'umanità è più tranquillo perché so che stai lavorando\nsu tutti questi esseri fine. Ora cancellare il bunker di San Diego. Luck!";
		public static string en23="Washingtown Bunker | We are still in America. In Washintown have \nto run because your life is so run as fast as you can. We remind you that the bunker is full of bombs and \nthat when the time indicated explode. Luck!";
		public static string es23="Búnker de Washingtown | Seguimos en America. En Washintown tendrás\nque correr porque te juegas la vida así que corre lo más rápido que puedas. Te recordamos que el búnker \nestá plagado de bombas y que cuando pase el tiempo indicado explotarán. Suerte!";
		public static string it23="Washingtown Bunker | Siamo ancora in America. In Washintown necessario\neseguire perché la tua vita è così correre più veloce che puoi. Vi ricordiamo che il bunker è pieno di \nbombe, e che quando l'ora indicata esplodere. Luck!";
		public static string en24="Bunker San Francisco | Welcome to San Francisco. Beware that\nthe zombies you'll encounter here are not only larger and more powerful than previous but are more \naggressive. Kill all. Luck!";
		public static string es24="Búnker de San Francisco | Bienvenido a San Francisco. Cuidado\nporque los zombies que te vas a encontrar aquí no son solo más grandes y poderosos que los anteriores\nsino que son más agresivos. Acaba con todos. Suerte!";
		public static string it24="Bunker San Francisco | Benvenuti a San Francisco. Attenzione che\ngli zombie si incontrano qui non sono solo più grande e più potente del precedente, ma sono più aggressivi.\nUccidete tutti. Luck!";
		public static string en25="Bunker Montreal | Montreal now we're ready to land flying. Get\nready because in this bunker we counted more than 90 zombies and you must kill them all. Good luck and\nthere are none left alive!";
		public static string es25="Búnker de Montreal | Ahora mismo estamos sobrevolando Montreal \nlistos para aterrizar. Prepárate porque en este búnker tenemos contabilizados más  de 90 zombies y \ntienes que asesinar a todos. Suerte y que no quede ninguno con vida!";
		public static string it25="Bunker Montreal | Ora siamo pronti a sbarcare volare. Preparatevi\nperché in questo bunker abbiamo contato più di 90 zombie e devi uccidere tutti loro. Buona \nfortuna e non ce ne sono rimasti in vita!";
		public static string en26="Bunker Miami | The mission becomes complicated more and more,\nnow you're pretty hurt but duty is duty. You have to get away without being attacked in the \nbunker of Miami. We trust you. Luck!";
		public static string es26="Búnker de Miami | La misión se va complicando cada vez más,\nahora mismo estás bastante herido pero el deber es el deber. Tienes que conseguir huir sin ser\natacado en el búnker de Miami. Seguimos confiando en ti. Suerte!";
		public static string it26="Bunker Miami | La missione si complica sempre di più, ora si\nsta abbastanza male ma il dovere è dovere. Devi andare via senza essere attaccati nel bunker di Miami.\nCi fidiamo di voi. Luck!";
		public static string en27="Bunker Buenos Aires | See you know run very fast, so let's \nkeep running. In Buenos Aires bunker awaits the same. Get away before they explode bombs. Luck!";
		public static string es27="Búnker de Buenos Aires | Vemos que sabes correr muy rápido,\nasí que vamos a continuar corriendo. En el búnker de Buenos Aires te espera lo mismo. Consigue \nhuir antes de que exploten las bombas. Suerte!";
		public static string it27="Bunker Buenos Aires | Vedi sai correre molto velocemente, quindi \ncerchiamo di continuare a correre. A Buenos Aires bunker aspetta lo stesso. Allontanatevi \nprima che esplodano bombe. Luck!";
		public static string en28="California Bunker | While we're in America we will continue to\nclean the bunkers that remain here. In California you will have to kill all the zombies you\nencounter. This time no need to run, go in peace and care. Luck!";
		public static string es28="Búnker de California | Aprovechando que estamos en America vamos\na seguir limpiando los búnkers que nos quedan aquí. En California tendrás que asesinar a \ntodos los zombies que encuentres . Esta vez no hace falta que corras, vete con tranquilidad\ny cuidado. Suerte!";
		public static string it28="California Bunker | Mentre siamo in America, noi continueremo \na pulire i bunker che rimangono qui. In California dovrete uccidere tutti gli zombie che \nincontrate. Questa volta non c'è bisogno di correre, andare in pace e la cura. Luck!";
		public static string en29="Tokyo Bunker | Good news as we only have 12 bunkers. Congratulations \nyou are in the home stretch of your mission. Hold on a little longer! We have some bad news, \nyou're hurt and the doctor has not arrived yet so I take the opportunity to clean another\nbunker, Tokyo. Get out alive to exploit the explosives. Luck!";
		public static string es29="Búnker de Tokyo | Buena noticia tan solo nos quedan 12 búnkers.\nEnhorabuena estás en la recta final de tu misión. Aguanta un poco más! Tenemos una mala  noticia,\nestás herido y el médico aún no ha llegado así que aprovecharemos para limpiar otro búnker, Tokyo.\nConsigue salir con vida para explotar los explosivos. Suerte!";
		public static string it29="Tokyo Bunker | Buone notizie, come abbiamo solo 12 bunker. \nComplimenti siete in dirittura d'arrivo della vostra missione. Aspetta un po 'di più! Abbiamo una \nbrutta notizia, sei ferito e il dottore non è ancora arrivato così colgo l'occasione per pulire un \naltro bunker, Tokyo. Uscire vivo di sfruttare gli esplosivi. Luck!";
		public static string en30="Boston Bunker | At this point you are moving to the city of Boston.\nAt this time we can not provide much ammunition, we charge more but we will provide morning so far\nin this bunker killer zombies only you indicate. Luck!";
		public static string es30="Búnker de Boston | En este momento te estamos trasladando hacia la \nciudad de Boston. En este momento no podemos proporcionarte mucha munición, hemos encargado que nos\nproporcionen más pero llegará mañana así que de momento en este búnker asesina solo a los zombies \nque te indiquemos. Suerte!";
		public static string it30="Boston Bunker | A questo punto si stanno muovendo per la città di Boston.\nIn questo momento non siamo in grado di offrire molto di munizioni, si paga di più, ma ci fornirà \nmattina finora in questo bunker zombie assassino solo si indica. Luck!";
		public static string en31="Bunker New York | We continue to work in America. Now we go to the city\nof New York. We counted more than 70 zombies in this bunker. What is your mission? That after\nentry into the bunker contabilicemos 0. Luck!";
		public static string es31="Búnker de Nueva York | Seguimos trabajando en el continente americano. \nAhora nos vamos hacia la ciudad de Nueva York. Tenemos contabilizados más de 70 zombies en este \nbúnker. ¿Cuál es tu misión? Que después de tu entrada en el búnker contabilicemos 0. Suerte!";
		public static string it31="Bunker New York | Continuiamo a lavorare in America. Ora andiamo alla\ncittà di New York. Abbiamo contato più di 70 zombie in questo bunker. Qual è la vostra missione?\nChe dopo l'ingresso nel bunker contabilicemos 0. Luck!";
		public static string en32="Bunker in Los Angeles | Get fast escape the bunker in Los Angeles to \nstop the bombs explode and we will finish our work in the United States. All citizens of this\nstate will be reassured lifetime. Luck!";
		public static string es32="Búnker de Los Angeles | Consigue huir rápido del búnker de Los Angeles\npara dejar explotar las bombas y habremos acabado nuestro trabajo en Estados Unidos. Todos \nlos ciudadanos de este estado podrán estar tranquilos de por vida.  Suerte!";
		public static string it32="Bunker a Los Angeles | ottenere velocemente sfuggire al bunker di Los\nAngeles per fermare le bombe esplodono e finiremo il nostro lavoro negli Stati Uniti. A tutti\ni cittadini di questo stato saranno rassicurati vita. Luck!";
		public static string en33="Copenhaguen Bunker | The mission evolves perfectly. Each time is less\nfor the end of this hell. For now we are going to move towards Copenhagen bunker where you\nhave to kill all the zombies you encounter. Luck!";
		public static string es33="Búnker de Copenhaguen | La misión evoluciona perfectamente. Cada vez \nqueda menos para que acabe este infierno. De momento te vamos a trasladar hacia el búnker de \nCopenhagen donde tendrás que asesinar a todos los zombies que encuentres. Suerte!";
		public static string it33="Copenhaguen Bunker | La missione si evolve perfettamente. Ogni volta\nche è meno per la fine di questo inferno. Per ora ci accingiamo a muoversi verso Copenhagen\nbunker in cui devi uccidere tutti gli zombie che incontrate. Luck!";
		public static string en34="Bunker Madrid | After spending much ammo do not have so many bullets\nin Madrid bunker only the zombie killer you indicate. The rest of the asesinaremos with \nexplosives. Luck!";
		public static string es34="Búnker de Madrid | Después de gastar tanta munición no disponemos de\nmuchas balas así que en el búnker de Madrid asesina solo a los zombie que te indiquemos. El resto\nlos asesinaremos con explosivos. Suerte!";
		public static string it34="Bunker Madrid | Dopo aver trascorso molto munizioni non hanno così \ntanti proiettili a Madrid bunker solo il killer zombie si indica. Il resto dei asesinaremos \ncon esplosivi. Luck!";
		public static string en35="Bunker Andorra | Leveraging proximity to Madrid go to clean the \nbunker Andorra. Beware that here the aggressiveness of the zombies is far greater than in\nall previous zombies. We shall perform the mission. Luck!";
		public static string es35="Búnker de Andorra | Aprovechando la cercanía con Madrid iremos a\nlimpiar el búnker de Andorra. Cuidado porque aquí la agresividad de los zombies es bastante\nmayor que en todos los zombies anteriores. Sabemos que cumplirás la misión. Suerte!";
		public static string it35="Bunker Andorra | Sfruttando la vicinanza a Madrid vai a pulire\nil bunker Andorra. Attenzione che qui l'aggressività degli zombie è di gran lunga \nsuperiore a tutti gli zombie precedenti. Dovremo effettuare la missione. Luck!";
		public static string en36="Singapore Bunker | May bunkers. We only have 5, so we can not\nfail in this final leg of the mission. In this bunker find something similar to what \nyou found in the previous bunker, zombies with a high enough aggression. Luck!";
		public static string es36="Búnker de Singapur | 5 búnkers. Solo nos quedan 5, así que no\npodemos fallar en este tramo final de la misión. En este búnker encontrarás algo parecido\na lo que encontraste en el búnker anterior, zombies con una agresividad bastante alta. \nSuerte!";
		public static string it36="Singapore Bunker | bunker maggio. Abbiamo solo 5, quindi non\npossiamo fallire in questa tappa finale della missione. In questo bunker trovare qualcosa\ndi simile a quello che hai trovato nel bunker precedente, gli zombie con una elevata\naggressività sufficiente. Luck!";
		public static string en37="Lisbon Bunker | After the difficulty of the last two bunkers\nhave been quite hurt. The bad news is that we could not contact any doctor who can heal\nyou so you have to get into the bunker to blow the explosives and get out alive. Luck!";
		public static string es37="Búnker de Lisboa | Después de la dificultad de los últimos dos \nbúnkers has quedado bastante herido. La mala noticia es que no hemos podido contactar\ncon ningún médico que pueda curarte así que tendrás que entrar en el búnker para \nhacer explotar los explosivos y salir con vida. Suerte!";
		public static string it37="Lisbona Bunker | Dopo le difficoltà degli ultimi due bunker\nsono stati piuttosto male. La cattiva notizia è che non siamo riusciti a contattare\nun medico che può guarire in modo da avere per entrare nel bunker di far saltare gli\nesplosivi e di uscirne vivo. Luck!";
		public static string en38="Moscow Bunker | 100% Already the doctor could heal all wounds\nyou had. Now it run again. This time we will inform you of the countdown couple bombs \nexplode. Run without looking back! Luck!";
		public static string es38="Búnker de Moscú | Ya estás al 100% el médico pudo curarte\ntodas las heridas que tenías. Ahora toca correr otra vez. Esta vez te iremos informando de\nla cuenta atrás par que exploten las bombas. Corre sin mirar atrás! Suerte!";
		public static string it38="Mosca Bunker | 100% già il medico poteva guarire tutte le \nferite che hai avuto. Ora è eseguito di nuovo. Questa volta vi informeremo del conto alla \nrovescia paio di bombe esplodono. Correre senza guardare indietro! Luck!";
		public static string en39="Bunker of Florence | Florence might be more complicated bunker.\nEven more than the last bunker remains. Go carefully and kill everyone you meet mercilessly.\nLuck!";
		public static string es39="Búnker de Florencia | Florencia puede ser que sea el búnker\nmás complicado. Incluso más que el último búnker que nos queda. Vete con cuidado y asesina\na todos los que encuentres sin piedad. Suerte!";
		public static string it39="Bunker di Firenze | Firenze potrebbe essere bunker più complicato.\nAncor più che l'ultimo bunker rimane. Attenzione andare e uccidere tutti quelli che incontrate\nsenza pietà. Luck!";
		/// <summary>
		/// Mission 40 is the highest number that any of the three lookups handles. A call with 41
		/// or above falls through every switch and comes back as string.Empty.
		/// </summary>
		public static string en40="Seychelles Bunker | never thought this moment would come, but this is the last thing left\nbunker to exterminate all these beings (or so we think ...). You will have to enter, activate\nbombs and run as much as you can to reach the exit. Luck!";
		public static string es40="Búnker de Seychelles | Nunca pensamos que llegaría este \nmomento, pero este es el último búnker que nos queda para exterminar a todos estos seres \n(o eso creemos...). Tendrás que entrar, activar las bombas y correr lo máximo que puedas \npara llegar a la salida. Suerte!";
		public static string it40="Seychelles Bunker | mai pensato che questo momento sarebbe \narrivato, ma questa è l'ultima cosa rimasta bunker di sterminare tutti questi esseri \n(o almeno così pensiamo ...). Si dovrà inserire, attivare le bombe e correre il più \npossibile per raggiungere l'uscita. Luck!";

		/// <summary>
		/// Looks up the full "title | body" string for one mission in one language by passing the
		/// number on to the matching per-language switch. For example,
		/// getContent(Variables.spanish, 3) calls getSpanishContent(3) and returns es3 unchanged.
		/// An unknown language code, or a number outside 1 to 40, returns string.Empty rather than
		/// null or an exception, so callers can test for an empty result.
		/// </summary>
		public static string getContent(int language, int number){
			// Starting from string.Empty gives the method a non-null result to return when no case
			// matches. getTitle relies on this, because it calls Split on the result straight
			// away.
			string content = string.Empty;
			
			// The case labels are Variables.english, Variables.spanish and Variables.italian. C#
			// accepts these as case labels only if they are compile-time constants with distinct
			// values, so no two languages can share a code. Any other integer skips every case and
			// leaves content empty.
			switch(language){
			// The English branch hands the mission number to getEnglishContent, which maps 1 to 40
			// to en1 through en40.
			case Variables.english:
				content = MisionContent.getEnglishContent (number);
				break;
			// The Spanish branch hands the number to getSpanishContent in the same way, so
			// es-prefixed fields are only reached through this code.
			case Variables.spanish:
				content = MisionContent.getSpanishContent (number);
				break;
			// The Italian branch hands the number to getItalianContent, which maps 1 to 40 to it1
			// through it40.
			case Variables.italian:
				content = MisionContent.getItalianContent (number);
				break;
			}
			
			
			// Whatever the per-language lookup returned is passed on unchanged. The body text is
			// not split, trimmed or otherwise processed here.
			return content;
		}
		
		/// <summary>
		/// Returns only the heading of a mission's text. It calls getContent, then keeps everything
		/// before the first '|'. For example, getTitle(Variables.english, 2) splits "Barcelona
		/// Bunker | Congratulations..." and returns "Barcelona Bunker ", including the space before
		/// the bar.
		/// </summary>
		public static string getTitle(int language, int number){
			// This reuses getContent so that the language and number checks live in one place. An
			// invalid language or number therefore gives an empty string here too.
			string content = MisionContent.getContent (language, number);
			// String.Split always returns at least one element, so index 0 is always valid. For an
			// empty string it returns one empty element, and getTitle returns "". If a string
			// contains no '|', the whole text comes back as the title. If one of these public
			// fields were set to null from outside, content would be null and this call would
			// throw a NullReferenceException.
			return content.Split ('|') [0];
		}

		/// <summary>
		/// Maps a mission number to its English field through a plain switch over the literal
		/// numbers 1 to 40. Zero, negative numbers and anything above 40 match no case, and the
		/// method returns string.Empty. No bounds check or exception is raised.
		/// </summary>
		public static string getEnglishContent(int number){
			// The empty default is what callers get for any number the switch does not list.
			string content = string.Empty;
			// Each case assigns exactly one field and breaks, so a number can never pick up text
			// from two missions. The case labels must stay unique and in step with the en fields
			// above.
			switch (number) {
			// Case numbers start at 1, not 0, so mission numbering here is one-based. A caller
			// that counts missions from zero gets empty text for its first mission and is one
			// mission off for the rest.
			case 1:
				content=en1;
				break;
			case 2:
				content=en2;
				break;
			case 3:
				content=en3;
				break;
			case 4:
				content=en4;
				break;
			case 5:
				content=en5;
				break;
			case 6:
				content=en6;
				break;
			case 7:
				content=en7;
				break;
			case 8:
				content=en8;
				break;
			case 9:
				content=en9;
				break;
			case 10:
				content=en10;
				break;
			case 11:
				content=en11;
				break;
			case 12:
				content=en12;
				break;
			case 13:
				content=en13;
				break;
			case 14:
				content=en14;
				break;
			case 15:
				content=en15;
				break;
			case 16:
				content=en16;
				break;
			case 17:
				content=en17;
				break;
			case 18:
				content=en18;
				break;
			case 19:
				content=en19;
				break;
			case 20:
				content=en20;
				break;
			case 21:
				content=en21;
				break;
			case 22:
				content=en22;
				break;
			case 23:
				content=en23;
				break;
			case 24:
				content=en24;
				break;
			case 25:
				content=en25;
				break;
			case 26:
				content=en26;
				break;
			case 27:
				content=en27;
				break;
			case 28:
				content=en28;
				break;
			case 29:
				content=en29;
				break;
			case 30:
				content=en30;
				break;
			case 31:
				content=en31;
				break;
			case 32:
				content=en32;
				break;
			case 33:
				content=en33;
				break;
			case 34:
				content=en34;
				break;
			case 35:
				content=en35;
				break;
			case 36:
				content=en36;
				break;
			case 37:
				content=en37;
				break;
			case 38:
				content=en38;
				break;
			case 39:
				content=en39;
				break;
			// The last case covers mission 40. New missions need a matching case here, and the
			// same case in the Spanish and Italian lookups, so that the three languages stay
			// aligned.
			case 40:
				content=en40;
				break;
			}
			// The result is either one of the en fields or string.Empty. The method returns the
			// field's current value, so any change made to that public static field from elsewhere
			// is what callers see.
			return content;
		}


		/// <summary>
		/// This is the Spanish counterpart of getEnglishContent. It uses the same one-based numbers
		/// from 1 to 40 and returns string.Empty for anything else. Because the three switches are
		/// written separately, each case number here must match the same mission in the other two
		/// languages.
		/// </summary>
		public static string getSpanishContent(int number){
			// string.Empty is the fallback for unlisted numbers, so getContent and getTitle never
			// receive null from this lookup.
			string content = string.Empty;
			// Each case returns the es field whose suffix equals the case number. For example, 17
			// returns es17, the Madrid entry.
			switch (number) {
			case 1:
				content=es1;
				break;
			case 2:
				content=es2;
				break;
			case 3:
				content=es3;
				break;
			case 4:
				content=es4;
				break;
			case 5:
				content=es5;
				break;
			case 6:
				content=es6;
				break;
			case 7:
				content=es7;
				break;
			case 8:
				content=es8;
				break;
			case 9:
				content=es9;
				break;
			case 10:
				content=es10;
				break;
			case 11:
				content=es11;
				break;
			case 12:
				content=es12;
				break;
			case 13:
				content=es13;
				break;
			case 14:
				content=es14;
				break;
			case 15:
				content=es15;
				break;
			case 16:
				content=es16;
				break;
			case 17:
				content=es17;
				break;
			case 18:
				content=es18;
				break;
			case 19:
				content=es19;
				break;
			case 20:
				content=es20;
				break;
			case 21:
				content=es21;
				break;
			case 22:
				content=es22;
				break;
			case 23:
				content=es23;
				break;
			case 24:
				content=es24;
				break;
			case 25:
				content=es25;
				break;
			case 26:
				content=es26;
				break;
			case 27:
				content=es27;
				break;
			case 28:
				content=es28;
				break;
			case 29:
				content=es29;
				break;
			case 30:
				content=es30;
				break;
			case 31:
				content=es31;
				break;
			case 32:
				content=es32;
				break;
			case 33:
				content=es33;
				break;
			case 34:
				content=es34;
				break;
			case 35:
				content=es35;
				break;
			case 36:
				content=es36;
				break;
			case 37:
				content=es37;
				break;
			case 38:
				content=es38;
				break;
			case 39:
				content=es39;
				break;
			// Case 40, the final mission, closes the Spanish range. Any number above it reaches no
			// case and the method returns the empty fallback.
			case 40:
				content=es40;
				break;
			}
			// The method returns an es field or the empty fallback, without changing it.
			return content;
		}

		/// <summary>
		/// This is the Italian counterpart of getEnglishContent, with the same one-based mapping
		/// from 1 to 40. Out-of-range numbers come back as string.Empty through the same
		/// fall-through used in the other two lookups.
		/// </summary>
		public static string getItalianContent(int number){
			// The empty starting value is returned when the number matches none of the forty
			// cases.
			string content = string.Empty;
			// Case number n returns the field itn. For example, 34 returns it34, and getTitle
			// turns that into "Bunker Madrid ".
			switch (number) {
			case 1:
				content=it1;
				break;
			case 2:
				content=it2;
				break;
			case 3:
				content=it3;
				break;
			case 4:
				content=it4;
				break;
			case 5:
				content=it5;
				break;
			case 6:
				content=it6;
				break;
			case 7:
				content=it7;
				break;
			case 8:
				content=it8;
				break;
			case 9:
				content=it9;
				break;
			case 10:
				content=it10;
				break;
			case 11:
				content=it11;
				break;
			case 12:
				content=it12;
				break;
			case 13:
				content=it13;
				break;
			case 14:
				content=it14;
				break;
			case 15:
				content=it15;
				break;
			case 16:
				content=it16;
				break;
			case 17:
				content=it17;
				break;
			case 18:
				content=it18;
				break;
			case 19:
				content=it19;
				break;
			case 20:
				content=it20;
				break;
			case 21:
				content=it21;
				break;
			case 22:
				content=it22;
				break;
			case 23:
				content=it23;
				break;
			case 24:
				content=it24;
				break;
			case 25:
				content=it25;
				break;
			case 26:
				content=it26;
				break;
			case 27:
				content=it27;
				break;
			case 28:
				content=it28;
				break;
			case 29:
				content=it29;
				break;
			case 30:
				content=it30;
				break;
			case 31:
				content=it31;
				break;
			case 32:
				content=it32;
				break;
			case 33:
				content=it33;
				break;
			case 34:
				content=it34;
				break;
			case 35:
				content=it35;
				break;
			case 36:
				content=it36;
				break;
			case 37:
				content=it37;
				break;
			case 38:
				content=it38;
				break;
			case 39:
				content=it39;
				break;
			case 40:
				content=it40;
				break;
			}
			// The method returns an it field or string.Empty, without changing it, so the result
			// behaves the same way as the English and Spanish lookups when getContent and getTitle
			// use it.
			return content;
		}
	}
}
