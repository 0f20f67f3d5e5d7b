/*
 * Serializable, inspector-editable record for one player: a name, a color string, a numeric id and
 * five sprites.
 */
using UnityEngine;
using System;

namespace GridConnect 
{
    [Serializable]
    public class GamePlayers
    {
        public string playerName;
        public string playerColor;
        public int playerId;
        public Sprite idleSprite;
        public Sprite smileSprite;
        public Sprite nextSprite;
        public Sprite wonSprite;
        public Sprite colorPanelSprite;
    }
}
