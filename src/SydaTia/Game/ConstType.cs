/*
 * Names the game's configurable constants by explicit integer keys from 0 to 12.
 */
using UnityEngine;

namespace SydaTia.Game
{
    public enum ConstType
    {
       MAX_TYPE_COUNT = 0,
       MIN_GENERATE_TIME = 1,
       BOARD_SIZE_X = 2,
       BOARD_SIZE_Y = 3,
       SOUND_DEFAULT_BUTTON = 4,
       SOUND_CLICK_RIGHT = 5,
       SOUND_CLICK_WRONG = 6,
       SOUND_WIN = 7,
       SOUND_FAILED = 8,
       REWARD_GOLD_COUNT = 9,
       SOUND_HARVEST_CROP = 10,
       SOUND_OPEN_DOOR = 11,
       SOUND_MAINBGM = 12,
       /// <summary>
       /// Max follows the last explicit value, so it is 13, which equals the number of entries
       /// before it.
       /// </summary>
       Max,
    }
}
