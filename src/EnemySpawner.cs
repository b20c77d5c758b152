/*
 * Spawns one enemy group at a time from three prefab pools loaded from Resources, choosing the
 * pool by PlayerStats Difficulty. Start maps that stored value to
 * DifficultySettings.SelectedDifficulty, which stays fixed for the run. Update keeps raising
 * PlayerStats Difficulty as the score grows, which switches the pool for later groups and unlocks
 * harder modes, saving once per unlock.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    public Transform SpawnPoint;
    public GameObject CurrentEnemy;
    public GameObject[] EasyEnemies;
    public GameObject[] NormalEnemies;
    public GameObject[] HardEnemies;
    public bool EnemySpawned;
    public float SpawnTime;
    public static float Progrees;
    // Start is called before the first frame update
    void Start()
    {
        // The groups' shared speed-up starts again with each game, as the score does.
        DestroyWithChilds.IncreaseSpeed = 0;
        NormalEnemies = Resources.LoadAll<GameObject>("EnemyGrups");
        EasyEnemies = Resources.LoadAll<GameObject>("EnemyGrupsEasy");
        HardEnemies = Resources.LoadAll<GameObject>("EnemyGrupsHard");

        if (PlayerStats._Instance.Difficulty == 0)
        {
            DifficultySettings.SelectedDifficulty = DifficultySettings.Difficulty.Rookie;
        }
        else if (PlayerStats._Instance.Difficulty == 1)
        {
            DifficultySettings.SelectedDifficulty = DifficultySettings.Difficulty.Captain;
        }
        if (PlayerStats._Instance.Difficulty == 2)
        {
            DifficultySettings.SelectedDifficulty = DifficultySettings.Difficulty.Admiral;
        }
    }

    // Update is called once per frame
    void Update()
    {
        Progrees = ScoreScript.CurrretScore;
        // CurrentEnemy compares equal to null once the Unity object is destroyed, so a new group
        // is queued only after the last one is gone. EnemySpawned blocks duplicate coroutines
        // during the SpawnTime wait.
        if (!EnemySpawned && CurrentEnemy == null)
        {
            StartCoroutine(GenerateEnemy());
            EnemySpawned = true;
        }


        if (DifficultySettings.SelectedDifficulty == DifficultySettings.Difficulty.Rookie)
        {
            // Rookie thresholds: below 1500 uses pool 0, between 1500 and 3600 uses pool 1, and
            // above 3600 uses pool 2. At exactly 1500 or 3600 no branch matches, and the last
            // value stays.
            if (Progrees < 1500)
            {
                PlayerStats._Instance.Difficulty = 0;

            }
            else if (Progrees > 1500 && Progrees < 3600)
            {
                PlayerStats._Instance.Difficulty = 1;

                if (!PlayerStats._Instance.NormalDifficultyUnlocked)
                {
                    PlayerStats._Instance.NormalDifficultyUnlocked = true;
                    PlayerStats._Instance.save();
                }

            }
            else if (Progrees > 3600)
            {
                PlayerStats._Instance.Difficulty = 2;

                if (!PlayerStats._Instance.HardDifficultyUnlocked)
                {
                    PlayerStats._Instance.HardDifficultyUnlocked = true;
                    PlayerStats._Instance.save();
                }

            }
        }
        else if (DifficultySettings.SelectedDifficulty == DifficultySettings.Difficulty.Captain)
        {
            // Captain moves to pool 2 only above 2100. Until then Difficulty is left as it is.
            if (Progrees > 2100)
            {
                PlayerStats._Instance.Difficulty = 2;

                if (!PlayerStats._Instance.HardDifficultyUnlocked)
                {
                    PlayerStats._Instance.HardDifficultyUnlocked = true;
                    PlayerStats._Instance.save();
                }

            }
        }
        else if (DifficultySettings.SelectedDifficulty == DifficultySettings.Difficulty.Admiral)
        {
            PlayerStats._Instance.Difficulty = 2;
        }
    }

    /// <summary>
    /// Waits SpawnTime of scaled time, then picks a random prefab from the matching pool. Range(0,
    /// Length) returns 0 to Length-1, so each pool must be non-empty. Clearing EnemySpawned lets
    /// Update queue the next group once this one is destroyed. A Difficulty outside 0–2 spawns
    /// nothing and leaves EnemySpawned set.
    /// </summary>
    IEnumerator GenerateEnemy()
    {
        yield return new WaitForSeconds(SpawnTime);

        if (PlayerStats._Instance.Difficulty == 0)
        {
            int result = UnityEngine.Random.Range(0, EasyEnemies.Length);
            CurrentEnemy = Instantiate(EasyEnemies[result], SpawnPoint.position, EasyEnemies[result].transform.rotation);
            EnemySpawned = false;
        }

        else if (PlayerStats._Instance.Difficulty == 1)
        {
            int result = UnityEngine.Random.Range(0, NormalEnemies.Length);
            CurrentEnemy = Instantiate(NormalEnemies[result], SpawnPoint.position, NormalEnemies[result].transform.rotation);
            EnemySpawned = false;
        }

        else if (PlayerStats._Instance.Difficulty == 2)
        {
            int result = UnityEngine.Random.Range(0, HardEnemies.Length);
            CurrentEnemy = Instantiate(HardEnemies[result], SpawnPoint.position, HardEnemies[result].transform.rotation);
            EnemySpawned = false;
        }

    }
}
