/*
 * Supplies the game's display text (creature and world names, menu and settings labels, shop
 * prompts, tutorial lines and result captions) as one fixed two-column table of English and French
 * strings. Phrases are reached by row position, not by their text, so identical English wording on
 * several rows (such as "Cancel", "OK" or "Would you like to instantly unlock") gives separate
 * entries. Multi-line messages are split across consecutive rows, one line per row, so those rows
 * must stay adjacent and in order. Several labels end in a space or ": " so a value can be
 * appended, and one row holds a {0} slot.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ObtaTix
{
    /// <summary>
    /// Holds every translatable string for the game. Each row is one phrase and each column one
    /// language. Column 0 is English and column 1 is French.
    /// </summary>
    internal class LocalizationTable
    {
        /// <summary>
        /// A rectangular array, read as localizedString[row, language]: GetLength(0) is the phrase
        /// count and GetLength(1) is 2. For example, [0, 1] yields "Amibe". Each row must supply
        /// exactly two strings, or the initializer fails to compile. Inserting or removing a row
        /// shifts every later row, so any row index stored elsewhere would point at different text.
        /// Labels like "Score: " are built for concatenation, as "Score: " + 120 gives "Score:
        /// 120". The {0} row is meant for string.Format, where 3 gives "You ran out of time with 3
        /// rounds remaining".
        /// </summary>
        public string[,] localizedString =
        {
            {
                "Amoeba",
                "Amibe"
            },
            {
                "Plankton",
                "Plancton"
            },
            {
                "Green Algae",
                "Algue Verte"
            },
            {
                "Krill",
                "Krill"
            },
            {
                "Penicillin",
                "Penicilline"
            },
            {
                "Yeast",
                "Levure"
            },
            {
                "Dust Mite",
                "Acarien"
            },
            {
                "Bed Bug",
                "Punaise"
            },
            {
                "N1H1",
                "H1N1"
            },
            {
                "T-Virus",
                "Virus-T"
            },
            {
                "Sea Sponge",
                "Eponge de mer"
            },
            {
                "Coral",
                "Corail"
            },
            {
                "Sea Cucumber",
                "Concombre de Mer"
            },
            {
                "Jellyfish",
                "Meduse"
            },
            {
                "Octopus",
                "Poulpe"
            },
            {
                "Turtle",
                "Tortue"
            },
            {
                "Catfish",
                "Poisson-Chat"
            },
            {
                "Dogfish",
                "Poisson-Chien"
            },
            {
                "Crab",
                "Crabe"
            },
            {
                "Giant Crab",
                "Crabe Geant"
            },
            {
                "Flying Fish",
                "Poisson Volant"
            },
            {
                "Shark",
                "Requin"
            },
            {
                "Whale",
                "Baleine"
            },
            {
                "Whale Shark",
                "Requin Baleine"
            },
            {
                "Dolphin",
                "Dauphin"
            },
            {
                "Coconut",
                "Noix de Coco"
            },
            {
                "Cactus",
                "Cactus"
            },
            {
                "Fiddler Crab",
                "Crabe Fiddler"
            },
            {
                "Mud Skipper",
                "Periophthalme"
            },
            {
                "Egg",
                "Oeuf"
            },
            {
                "Chicken",
                "Poulet"
            },
            {
                "Rice",
                "Riz"
            },
            {
                "Penguin",
                "Pingouin"
            },
            {
                "Capybara",
                "Capybara"
            },
            {
                "Flamingo",
                "Flamand Rose"
            },
            {
                "Durian",
                "Durien"
            },
            {
                "Kitten",
                "Chaton"
            },
            {
                "Tiger",
                "Tigre"
            },
            {
                "Cube Watermelon",
                "Pasteque Carree"
            },
            {
                "Sloth",
                "Paresse"
            },
            {
                "Monkey",
                "Singe"
            },
            {
                "Human",
                "Humain"
            },
            {
                "Pig",
                "Cochon"
            },
            {
                "Banyan Tree",
                "Arbre Banian"
            },
            {
                "Wagyu",
                "Wagyu"
            },
            {
                "Monkey Astronaut",
                "Singe Astronaute"
            },
            {
                "Vampire",
                "Vampire"
            },
            {
                "Vampire Hunter",
                "Chasseur de Vampire"
            },
            {
                "Bigfoot",
                "Bigfoot"
            },
            {
                "LochNess monster",
                "Monstre du LochNess"
            },
            {
                "Mermaid",
                "Sirene"
            },
            {
                "Honest Politician",
                "Politicien Honnete"
            },
            {
                "Zombie",
                "Zombie"
            },
            {
                "Ninja Terrapin",
                "Ninja Terrapin"
            },
            {
                "Darwin",
                "Darwin"
            },
            {
                "Merlion",
                "Merlion"
            },
            {
                "Giant Spiders",
                "Araignees Geantes"
            },
            {
                "Immortality",
                "Immortalite"
            },
            {
                "Killer robots",
                "Robot Tueurs"
            },
            {
                "Sentient Computer",
                "Ordinateur Sentient"
            },
            {
                "The Big Bang",
                "Le Big Bang"
            },
            {
                "Theia",
                "Theia"
            },
            {
                "The Moon",
                "La Lune"
            },
            {
                "Earth",
                "Terre"
            },
            {
                "The Sun",
                "Le Soleil"
            },
            {
                "Saturn",
                "Saturne"
            },
            {
                "The Solar System",
                "Le Systeme Solaire"
            },
            {
                "The Galaxy",
                "La Galaxie"
            },
            {
                "The Metaverse",
                "Le Metaverse"
            },
            {
                "Infinity",
                "L'Infini"
            },
            {
                "Music Vol: Max",
                "Vol. Musique : Max"
            },
            {
                "SFX Vol: Max",
                "Vol. Effets : Max"
            },
            {
                "Kanji Mode: Off",
                "Mode Kanji : Sans"
            },
            {
                "reset data",
                "Reinit. Donnees"
            },
            {
                "Achievements",
                "Succes "
            },
            {
                "Effects Full",
                "Effets Total"
            },
            {
                "On the web",
                "Sur le Web"
            },
            {
                "More Games",
                "Plus de Jeux"
            },
            {
                "Cancel",
                "Annuler"
            },
            {
                "Confirm Delete",
                "Confirmer"
            },
            {
                "OK",
                "OK"
            },
            {
                "Music Vol: Off",
                "Vol. Musique : Sans"
            },
            {
                "Music Vol: Min",
                "Vol. Musique : Min"
            },
            {
                "SFX Vol: Off",
                "Vol. Effets : Sans"
            },
            {
                "SFX Vol: Min",
                "Vol. Effets : Min"
            },
            {
                "Kanji Mode: On",
                "Mode Kanji : Avec"
            },
            {
                "Effects: Full",
                "Effets : Total"
            },
            {
                "Effects: Mid",
                "Effets : Partiel"
            },
            {
                "Effects: Off",
                "Effets : Sans"
            },
            {
                "Timetrial",
                "Contre La Montre"
            },
            {
                "in Time Trial mode Play against the clock",
                "En Mode Contre la Montre, faites les meilleurs temps"
            },
            {
                "and set times on the global leaderboards",
                "et inscrivez les au classement global."
            },
            {
                "A game created by Alex Sample  (c) Samplesoft 2012",
                "Un jeu cree par Alex Sample (c) Samplesoft 2012"
            },
            {
                "Are You Sure you want to delete your saved data?",
                "Etes-vous sur de vouloir supprimer vos donnees"
            },
            {
                "All knowledge earned will be lost and all",
                "sauvegardees ? Toute le savoir acquis sera perdu et"
            },
            {
                "progress will be reset to the defaults.",
                "toute la progression sera reinitialisee"
            },
            {
                "Your save data has been deleted",
                "Vos sauvegardes ont ete supprimees"
            },
            {
                "Your Ranking this time: ",
                "Votre classement pour cette partie : "
            },
            {
                "New Rank earned: ",
                "Nouveau classement : "
            },
            {
                "FIRST PLAY MULTIPLIER: ",
                "PREMIER ESSAI MULTIPLICATEUR : "
            },
            {
                "SECOND PLAY MULTIPLIER: ",
                "DEUXIEME ESSAIS MULTIPLICATEUR : "
            },
            {
                "THIRD PLAY MULTIPLIER: ",
                "TROISIEME ESSAIS MULTIPLICATEUR : "
            },
            {
                "STANDARD MULTIPLIER: ",
                "MULTIPLICATEUR STANDARD : "
            },
            {
                "TIME UP",
                "TEMPS ECOULE"
            },
            {
                "Bonus Multiplier x ",
                "Multiplicateur Bonus x"
            },
            {
                "NEW KNOWLEDGE EARNED",
                "NOUVEAU SAVOIR ACQUIS"
            },
            {
                "Score This time: ",
                "Score cette partie : "
            },
            {
                "Previous best: ",
                "Meilleur score precedent : "
            },
            {
                "Previous Best: ",
                "Meilleur score Precedent : "
            },
            {
                "New Highscore: ",
                "Nouveau Meilleur Score : "
            },
            {
                "Time this round: ",
                "Temps pour cette manche : "
            },
            {
                "Previous Time: ",
                "Temps Precedent : "
            },
            {
                "New Best Time: ",
                "Nouveau Meilleur Temps : "
            },
            {
                "Next",
                "Suivant"
            },
            {
                "BACK",
                "Retour"
            },
            {
                "Cancel",
                "Annuler"
            },
            {
                "Confirm",
                "Confirmer"
            },
            {
                "EXTRAS",
                "EXTRAS"
            },
            {
                "Complete previous stage",
                "Terminer le niveau precedent"
            },
            {
                "to activate unlock",
                "pour activer le deverouillage"
            },
            {
                "LOCKED",
                "Verouiller"
            },
            {
                "Knowledge Cost: ",
                "Cout du savoir : "
            },
            {
                "To Unlock",
                "Pour Deverouiller"
            },
            {
                "Unlock",
                "Deverouiller"
            },
            {
                "PLAY",
                "JOUER"
            },
            {
                "Current Rank: ",
                "Classement Actuel : "
            },
            {
                "Best Time: ",
                "Meilleur Temps : "
            },
            {
                "Best Score: ",
                "Meilleur Score : "
            },
            {
                "SHOP",
                "BOUTIQUE"
            },
            {
                "Leaderboard",
                "Classement"
            },
            {
                "Knowledge: ",
                "Savoir : "
            },
            {
                "Total Time: ",
                "Temps Total : "
            },
            {
                "Combined Score: ",
                "Score Combine : "
            },
            {
                "RETRY-",
                "REESSAYER-"
            },
            {
                "Knowledge Bonus",
                "Bonus Savoir"
            },
            {
                "Time Bonus",
                "Bonus Temps"
            },
            {
                "Use",
                "Utiliser"
            },
            {
                "Knowledge",
                "Savoir"
            },
            {
                "Maximum Time",
                "Temps Maximum"
            },
            {
                "Bonus attained",
                "Bonus Atteint"
            },
            {
                "Go to",
                "Aller a"
            },
            {
                "App store",
                "l' App store"
            },
            {
                "Rate Our",
                "Noter Notre"
            },
            {
                "Game",
                "Jeu"
            },
            {
                "Restore",
                "Restaurer"
            },
            {
                "Purchases",
                "Achats"
            },
            {
                "You do not have enough knowledge",
                "Vous n'avez pas assez de savoir"
            },
            {
                "To unlock that yet.",
                "Pour deverouiller ce Bonus."
            },
            {
                "You only have: ",
                "Vous n'avez que : "
            },
            {
                "but you require: ",
                "et il vous faut : "
            },
            {
                "This area is locked, to unlock it",
                "Cet endroit est verouille, pour le deverouiller"
            },
            {
                "you must fully unlock",
                "vous devez deverouiller"
            },
            {
                "the previous areas",
                " les niveaux precedents."
            },
            {
                "This level is Locked, to unlock it",
                "Ce niveau est verouille, pour le deverouiller"
            },
            {
                "you must beat the previous levels",
                "vous devez completer les niveaux precedents"
            },
            {
                "and then spend knowledge to enable it",
                "et depenser le savoir pour ensuite l'activer."
            },
            {
                "Would you like to instantly unlock",
                "Voulez-vous instantanement deverouiller"
            },
            {
                "all the levels in the game?",
                "tous les niveaux du jeu ?"
            },
            {
                "Would you like to instantly unlock",
                "Voulez-vous instantanement deverouiller"
            },
            {
                "all knowledge multiplier upgrades?",
                "tous les ameliorations de multiplicateurs de savoir ?"
            },
            {
                "Would you like to instantly unlock",
                "Voulez-vous instantanement deverouiller"
            },
            {
                "all Time Multiplier Upgrades?",
                "tous les ameliorations de multiplicateurs de temps ?"
            },
            {
                "No Thanks",
                "Non Merci"
            },
            {
                "App Store",
                "App Store"
            },
            {
                "OK",
                "OK"
            },
            {
                "You have already fully",
                "Vous avez deja toutes les "
            },
            {
                "Upgraded this multiplier",
                "Ameliorations pour ce multiplicateur."
            },
            {
                "Knowledge Cost:",
                "Cout du savoir :"
            },
            {
                "Unlock and play this level?",
                "Deverouiller et jouer ce niveau ?"
            },
            {
                "Unlock knowledge Multiplier?",
                "Deverouiller le multiplicateur du savoir ?"
            },
            {
                "Unlock time Multiplier?",
                "Unock Time Multiplier?"
            },
            {
                "DNA SEQUENCING SUCCESSFUL",
                "SEQUENCAGE ADN REUSSI"
            },
            {
                "TIME UP - DNA SEQUENCING FAILURE",
                "TEMPS ECOULE - ECHEC DU SEQUENCAGE ADN"
            },
            {
                "TIME OVER",
                "TEMPS ECOULE"
            },
            {
                "TAP THE NUMBERS AS THEY APPEAR ON SCREEN",
                "TAPER LES NUMEROS LORSQU'ILS APPARAISSENT A L'ECRAN"
            },
            {
                "BEFORE THE TIMER RUNS OUT",
                "AVANT QUE LE TEMPS NE S'ECOULE"
            },
            {
                "Numbers in square boxes must be tapped from low to high",
                "Taper sur les numeros encadres dans l'ordre croissant"
            },
            {
                "USE THE ARROW MARKERS TO HELP",
                "UTILISER LES ICONES FLECHES POUR VOUS AIDER"
            },
            {
                "Numbers in circles must be tapped from high to low",
                "Taper sur les numeros entoures dans l'ordre decroissant"
            },
            {
                "COUNT UP THROUGH NUMBERS IN SQUARES AND",
                "ALLER DANS L'ORDRE CROISSANT POUR LES NUMEROS ENCADRES"
            },
            {
                "COUNT DOWN THROUGH NUMBERS IN CIRCLES",
                "ET DANS L'ORDRE DECROISSANT POUR LES NUMEROS ENTOURES"
            },
            {
                " ",
                " "
            },
            {
                "Hint - WHEN TAPPING LARGE NUMBERS",
                "Aide - LORSQUE VOUS TAPEZ SUR DES NOMBRES ELEVES"
            },
            {
                "WAIT TO SEE IF SMALLER ONES APPEAR",
                "ATTENDEZ DE VOIR SI DES NUMEROS"
            },
            {
                "FROM UNDERNEATH BEFORE CARRYING ON",
                " PLUS PETITS APPARAISSENT AVANT DE CONTINUER"
            },
            {
                "EVERY OTHER ROUND THE COLORS ARE INVERTED",
                "LORS DE CERTAINES MANCHES, LES COULEURS SONT INVERSEES"
            },
            {
                "WHEN INVERTED SQUARE NUMBERS COUNT DOWN",
                "LORSQUE CELLES CI SONT INVERSEES, LES NUMEROS ENCADRES VONT DANS L'ORDRE DECROISSANT"
            },
            {
                "AND CIRCLES COUNT UP",
                "ET LES NUMEROS ENTOURES DANS L'ORDRE CROISSANT"
            },
            {
                "Everything is quiet....the new universe is about to begin",
                "Tout est calme... Un nouvel Univers est sur le point d'eclore"
            },
            {
                "you are the DNA architect, the sequencer of all life",
                "vous etes l'architecte de l'ADN, le sequenceur de toutes les vies"
            },
            {
                "You are a MATHEMATICIAN OF THE FUTURE...go create!",
                "vous etes le MATHEMATICIEN DU FUTUR... CREEZ !"
            },
            {
                "Microorganisms",
                "Micro-organismes"
            },
            {
                "The Ocean",
                "L'Ocean"
            },
            {
                "The Land",
                "La Terre"
            },
            {
                "Complex Life",
                "Vie Complexe"
            },
            {
                "Time Trial",
                "Contre La Montre"
            },
            {
                "The Universe",
                "L'Univers"
            },
            {
                "You ran out of time with {0} rounds remaining",
                "Votre temps s'est ecoule avec {0} tours restants"
            },
            {
                "You ran out of time with only 2 rounds remaining",
                "Votre temps est ecoule avec seulement 2 tours restants"
            },
            {
                "You ran out of time with only 1 round remaining",
                "Votre temps est ecoule avec seulement 1 tour restant"
            },
            {
                "You ran out of time on the last round",
                "Votre temps s'est ecoule lors du dernier tour"
            },
            {
                "Stuck? buying items in the shop can help",
                "Bloque ? Acheter des bonus dans la boutique pourrait vous aider"
            },
            {
                "% Unlocked",
                "% Unlocked"
            },
            {
                "UP",
                "HAUT"
            },
            {
                "DOWN",
                "BAS"
            },
            {
                "NEW",
                "NOUVEAU"
            },
            {
                "To Access it continue playing",
                "Pour y acceder, jouer"
            },
            {
                "This level is locked",
                "Ce niveau est verouille"
            },
            {
                "unlock it by completing the previous level",
                "deverouillez le en completant le niveau precedent"
            },
            {
                "or unlock it early by spending knowledge",
                "ou deverouiller le en depensant votre savoir"
            },
            {
                "you can also unlock it by spending knowledge",
                "Vous pouvez aussi le deverouiller en depensant votre"
            },
            {
                "however you don't have enough",
                "savoir, cependant, vous n'en avez pas assez"
            },
            {
                "Difficulty:",
                "Difficulte"
            },
            {
                "Normal",
                "Normale"
            },
            {
                "Hard",
                "Difficile"
            },
            {
                "unyielding",
                "insoluble"
            },
            {
                "Complete previous stage",
                "Completer le niveau precedent"
            },
            {
                "or use $K to unlock",
                "ou utilisez $K pour le deverouiller"
            },
            {
                "In levels like this one, you have to take extra care",
                "ans les niveaux comme celui-la, vous devez faire tres attention."
            },
            {
                "you can't make even a single mistake, so concentrate and take your time!",
                "vous ne pouvez pas faire une seule erreur- concentrez vous et prenez votre temps!"
            },
            {
                "Worlds",
                "Mondes"
            },
            {
                "Obbenex has several worlds.",
                "Obbenex a plusieurs mondes,"
            },
            {
                "each one ranging in difficulty",
                "chacun d'une difficulte croissante."
            },
            {
                "This level is ",
                "Ce niveau est "
            },
            {
                ", but there are",
                " , Mais il y a"
            },
            {
                "still easier levels in other worlds",
                "toujours des niveaux plus faciles dans"
            },
            {
                "that you have not yet completed",
                "d'autres mondes que vous n'avez pas encore"
            },
            {
                "would you like to:",
                "termines. Est-ce que vous voulez :"
            },
            {
                "play anyway",
                " Continuer"
            },
            {
                "View Worlds",
                "Voir mondes"
            },
            {
                "Complete",
                "Complet"
            },
            {
                "QUIT",
                "QUITTER"
            },
            {
                "RESUME",
                "CONTINUER"
            },
            {
                "RESTART",
                "RECOMMENCER"
            },
            {
                "Increase the knowledge",
                "AccroÎt la connaissance"
            },
            {
                "earned from playing",
                "gagnee en jouant"
            },
            {
                "each level",
                "chaque niveau"
            },
            {
                "Increase the time",
                " Augmente la limite"
            },
            {
                "limit for completing",
                " de temps pour terminer"
            },
            {
                "each level",
                "chaque niveau"
            },
            {
                "Maximum Knowledge",
                "Connaissance Maximum"
            },
            {
                "Multiplier Reached",
                "Multiplicateur Atteint"
            },
            {
                "Maximum Time",
                "Temps Maximum"
            },
            {
                "Multiplier Unlocked",
                "Multiplicateur Debloque"
            },
            {
                "Timers",
                " Minuteur"
            },
            {
                "CHAIN",
                "CHAINE"
            },
            {
                "MAX CHAIN",
                "CHAINE MAXIMALE"
            },
            {
                "This area is locked",
                " Ce niveau est verouille"
            },
            {
                "Rush Mode",
                "French Text"
            },
            {
                "More",
                "French Text"
            },
            {
                "EARN EXTRA KNOWLEDGE BY",
                "French Text"
            },
            {
                "VIEWING OR DOWNLOADING OUR OTHER GAMES IN THE APP STORE",
                "French Text"
            },
            {
                "Obbenex+",
                "French Text"
            },
            {
                "Space Lift Danger Panic!",
                "French TExt"
            },
            {
                "Hiragana Pixel Party",
                "French Text"
            },
            {
                "Atomic Test Pilot",
                "French Text"
            },
            {
                "Rate Game",
                "French Text"
            },
            {
                "Viewed",
                "French"
            },
            {
                "More",
                "French"
            },
            {
                "Rush Mode",
                "French"
            },
            {
                "Time Attack",
                "French"
            },
            {
                "Microbes",
                "Micro-organismes"
            },
            {
                "L2",
                "French"
            },
            {
                "L3",
                "French"
            },
            {
                "L4",
                "French"
            },
            {
                "L5",
                "French"
            },
            {
                "tempus temporis I",
                "tempus temporis I"
            },
            {
                "tempus temporis II",
                "tempus temporis II"
            },
            {
                "tempus temporis III",
                "tempus temporis III"
            },
            {
                "tempus temporis IV",
                "tempus temporis IV"
            },
            {
                "tempus temporis V",
                "tempus temporis V"
            },
            {
                "tempus temporis VI",
                "tempus temporis VI"
            },
            {
                "tempus temporis VII",
                "tempus temporis VII"
            },
            {
                "tempus temporis VIII",
                "tempus temporis VIII"
            },
            {
                "tempus temporis IX",
                "tempus temporis IX"
            },
            {
                "tempus temporis X",
                "tempus temporis X"
            },
            {
                "a different kind of Obbenex",
                "French"
            },
            {
                "Download Free Game!",
                "French"
            },
            {
                "Try for Free",
                "French"
            },
            {
                "Travel to space",
                "French"
            },
            {
                "Like Obbenex Rush?",
                "French"
            },
            {
                "Viewed",
                "french"
            },
            {
                "Downloaded",
                "French"
            },
            {
                "Rated",
                "French"
            },
            {
                "$ Multiplier",
                "French"
            },
            {
                "Each Coin you earn",
                " French"
            },
            {
                "or buy is worth 2",
                "French"
            },
            {
                "$ Multiplier Max",
                "French"
            },
            {
                "Each Coin you earn",
                " french"
            },
            {
                "or buy is worth 4",
                "French"
            },
            {
                "Start Time Bonus",
                "blah"
            },
            {
                "Time Penalty",
                "blah"
            },
            {
                "Evolution Bonus",
                "blah"
            },
            {
                "Chain Timeout",
                "blah"
            },
            {
                "AvailableThemes",
                " blah"
            },
            {
                "Upgrade",
                " blah"
            },
            {
                "Buy Coins",
                " blah"
            },
            {
                "Coin Multiplier",
                "blah"
            },
            {
                "Unlock Reduced Time Penalty?",
                " bLah"
            },
            {
                "Unlock Additional Themes?",
                "blah"
            },
            {
                "Unlock Additional Chain Time?",
                "Blah"
            },
            {
                "Evolution X1",
                "Blah"
            },
            {
                "Evolution X2",
                "Blah"
            },
            {
                "Evolution X4 Max",
                "Blah"
            },
            {
                "Restore Purchases",
                "Restaurer Achats"
            },
            {
                "Current evolution level: ",
                "French"
            },
            {
                "Current Evolution level: ",
                "French"
            },
            {
                "Reach Evolution Level: ",
                " french"
            },
            {
                "THIS AREA IS LOCKED, TO UNLOCK IT",
                " french"
            },
            {
                "Locked",
                " french"
            },
            {
                "Score: ",
                " french"
            },
            {
                "Previous best: ",
                " french"
            },
            {
                "New Best",
                "french"
            },
            {
                "level up for $",
                " french"
            },
            {
                "Bonus",
                " Bonus"
            },
            {
                "Rush",
                "French"
            },
            {
                "Trailer",
                "FENCH"
            }
        };
    }
}
