/*
 * Links image target tracking to the game mode. On Start it registers for tracking changes, plays
 * background audio and sets Game mode. When the target is detected or tracked, a running round
 * resumes Game mode and a finished one reapplies End; any other status pauses. Background audio is
 * also played on the first found event.
 */
using UnityEngine;
using Vuforia;

public class ImageTargetStartGame : MonoBehaviour, ITrackableEventHandler {

    private TrackableBehaviour mTrackableBehaviour;
    [SerializeField] private GameController _gameController;
    [SerializeField] private AudioSource _audioBackground;
    private bool isFirstStart = true;
    void Start() {
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        // Registration happens only when a TrackableBehaviour is on this object; otherwise no
        // state changes arrive.
        if (mTrackableBehaviour) {
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
        _audioBackground.Play();
        _gameController.SetMode(GameController.GameMode.Game);
    }

    public void OnTrackableStateChanged(
    TrackableBehaviour.Status previousStatus,
    TrackableBehaviour.Status newStatus) {
        if (newStatus == TrackableBehaviour.Status.DETECTED ||
            newStatus == TrackableBehaviour.Status.TRACKED ||
            newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED) {
            if (isFirstStart) {
                _audioBackground.Play();
                isFirstStart = false;
            }
            if (_gameController.IsGame) {
                _gameController.SetMode(GameController.GameMode.Game);
            } else {
                // Reapplying End stops the audio again and reshows the end menu with the current
                // score.
                _gameController.SetMode(GameController.GameMode.End);
            }
        } else {
            _gameController.SetMode(GameController.GameMode.Pause);
        }
    }
} 
