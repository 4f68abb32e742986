/*
 * Declares two enums: one listing game states, and one listing content types (texture, song and
 * sound effect).
 */
using ObtaTix.Player_Dir;

namespace ObtaTix
{
    enum GameState
    {
        updatemenu, updategame, updateoutro, upatetutorial, unknownstate4, UpdateSPlash
    };

    enum ContentType
    {
        _Texture2D,
        _Song,
        _SoundEffect
    };

}
