/*
 * Base class that gives its subclasses lazily cached access to four scene components. Each getter
 * searches the loaded scene with FindObjectOfType on first use, keeps the result in a private
 * field, and reuses it on later calls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GridConnect;

public class MonoBehaviourHelper : MonoBehaviour
{
    GameManager _gameManager;
    public GameManager gameManager {
        get {
            // A Unity object that has been destroyed, for example by a scene change, compares
            // equal to null, so the search runs again and picks up the new scene's instance; if
            // none exists, the getter returns null.
            if (_gameManager == null) {
                _gameManager = FindObjectOfType<GameManager>();
            }
            return _gameManager;
        }
    }

    FourPlayersManager _fourPlayersManager;
    public FourPlayersManager fourPlayersManager {
        get {
            if (_fourPlayersManager == null) {
                _fourPlayersManager = FindObjectOfType<FourPlayersManager>();
            }
            return _fourPlayersManager;
        }
    }

    TwoPlayersManager _twoPlayersManager;
    public TwoPlayersManager twoPlayersManager {
        get {
            if (_twoPlayersManager == null) {
                _twoPlayersManager = FindObjectOfType<TwoPlayersManager>();
            }
            return _twoPlayersManager;
        }
    }

    Credits _credits;
    public Credits credits {
        get {
            if (_credits == null) {
                _credits = FindObjectOfType<Credits>();
            }
            return _credits;
        }
    }
}
