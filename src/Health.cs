/*
 * Takes 100 health from an enemy per hit and destroys its whole root object once health reaches
 * zero or below; the level, sound and score references are only fetched at start.
 */
using UnityEngine;

public class Health : MonoBehaviour
{
    public int _maximumHealth;
    int _currentHealth;
    public static int H_DinoKilled = 0;
    int selectedLevel;
    int damageOneShoot;

    GameObject lvlHandler;
    SoundPlayerScript soundObj;
    ScoreScript scoreObj;

    public GameObject coin;
    public GameObject key;

    void Start()
    {

        lvlHandler = GameObject.Find("LevelHandler");
        soundObj = lvlHandler.GetComponent<SoundPlayerScript>();
        scoreObj = lvlHandler.GetComponent<ScoreScript>();
        selectedLevel = PlayerPrefs.GetInt("SelectedLevel", 1);
    }

    void Update()
    {


    }

    public void Damage()
    {
        // _maximumHealth serves as the running health: 250 drops to 150, then 50, then -50, so the
        // third hit kills.
        _maximumHealth = _maximumHealth - 100;

        if (_maximumHealth <= 0)
        {
            // Untagging first stops tag checks on the root from treating it as an enemy before the
            // deferred Destroy takes effect.
            transform.root.tag = "Untagged";
            Destroy(transform.root.gameObject);
        }
    }

}
