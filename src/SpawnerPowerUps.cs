/*
 * Keeps up to two power-up objects per slot spawner, creating new ones until there are two and
 * then reusing the second. Start gathers all spawners into a shared name-sorted array, derives the
 * slot from the spawner's name and spawns a type-0 power-up. Later, the static replace methods
 * find a spawner by slot name and call spawn or spawnAnimated on it. Both spawn methods share the
 * same list logic and differ only in placement.
 */
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpawnerPowerUps : MonoBehaviour {
    
    public PowerUps[] powerUps;
    
    /// <summary>
    /// Power-ups created by this spawner; the spawn methods never let it grow past two entries.
    /// </summary>
    public IList<PowerUps> powers;
    
    Transform myTransform;
    
    bool isPowerUpListFull;
    
    public static SpawnerPowerUps[] spawnersPowerUp;

    public void Awake() {
       myTransform = transform;
    }
    
    /// <summary>
    /// block 0 selects powerUps[0] and any other value selects powerUps[1]. The template's slot is
    /// set before any instantiation, and a new object goes at the spawner's x and y with the given
    /// z.
    /// </summary>
    public void spawn(int block, int slot, bool used, float z) {
            if (block == 0) {
                powerUps[0].slot = slot;
            }
            else {
                powerUps[1].slot = slot;
            }
            
            
            
            if (powers.Count < 2) {
                
                PowerUps powerUp = Instantiate(block == 0 ? powerUps[0]: powerUps[1], new Vector3(myTransform.position.x, myTransform.position.y, z), Quaternion.identity);
                powerUp.setPowerUpProperties(block);
                powers.Add(powerUp);
                isPowerUpListFull = false;
            }
            else {
                isPowerUpListFull = true;
            }
            
            // When the list is full, powers[0] is kept and powers[1] is given the new properties
            // instead of a third object being created.
            if (isPowerUpListFull) {
                powers[1].setPowerUpProperties(block);
            }
            
            
            if (isPowerUpListFull) {
                // With two entries [a, b], adding b gives [a, b, b] and removing index 1 leaves
                // [a, b], so the count and order end unchanged.
                powers.Add(powers[1]);
                powers.RemoveAt(1);
            }
    }
    
    /// <summary>
    /// Works like spawn, except that a new object is created at position, and a recycled powers[1]
    /// is moved there.
    /// </summary>
    public void spawnAnimated(int block, int slot, bool used, float z, Vector3 position) {
            if (block == 0) {
                powerUps[0].slot = slot;
            }
            else {
                powerUps[1].slot = slot;
            }
            
            
            
            if (powers.Count < 2) {
                
                PowerUps powerUp = Instantiate(block == 0 ? powerUps[0]: powerUps[1], position, Quaternion.identity);
                powerUp.setPowerUpProperties(block);
                powers.Add(powerUp);
                isPowerUpListFull = false;
            }
            else {
                isPowerUpListFull = true;
            }
            
            if (isPowerUpListFull) {
                powers[1].transform.position = position;
                powers[1].setPowerUpProperties(block);
            }
            
            
            if (isPowerUpListFull) {
                powers.Add(powers[1]);
                powers.RemoveAt(1);
            }
    }
    
    
    /// <summary>
    /// Matches by name, e.g. slot 2 finds SpawnerPowerUps2, and does nothing if no name matches.
    /// spawnersPowerUp must already have been filled by a Start call.
    /// </summary>
    public static void replacePowerUp(int block, int slot) {
        for (int i = 0; i < SpawnerPowerUps.spawnersPowerUp.Length; i++) {
            if (SpawnerPowerUps.spawnersPowerUp[i].transform.name == "SpawnerPowerUps" + slot) {
                SpawnerPowerUps.spawnersPowerUp[i].spawn(block, slot, false, 0f);
                return;
            }
            
        }
        
    }
    
    public static void replacePowerUpAnimated(int block, int slot, Vector3 position) {
        for (int i = 0; i < SpawnerPowerUps.spawnersPowerUp.Length; i++) {
            if (SpawnerPowerUps.spawnersPowerUp[i].transform.name == "SpawnerPowerUps" + slot) {
                // The z of position is replaced with 10.
                SpawnerPowerUps.spawnersPowerUp[i].spawnAnimated(block, slot, false, 0f, new Vector3(position.x, position.y, 10f));
                return;
            }
            
        }
        
    }

    private void Start() {
        if (!MainMenu.isGameRestarted) {
            // Unlike Spawner, every instance's Start rebuilds the shared array.
            SpawnerPowerUps[] unsortedSpawnersPowerUps = FindObjectsOfType<SpawnerPowerUps>();
            SpawnerPowerUps.spawnersPowerUp = unsortedSpawnersPowerUps.OrderBy(c => c.name).ToArray();
            isPowerUpListFull = false;
            if (powers == null) {
                powers = new List<PowerUps>(); //INITIALIZE EMPTY INSTANCE OF LIST
            }
            
            // Names other than SpawnerPowerUps0 to SpawnerPowerUps3 fall back to slot 0.
            int slot = 0;
            if (myTransform.name == "SpawnerPowerUps0") {
                slot = 0;
            }
            if (myTransform.name == "SpawnerPowerUps1") {
                slot = 1;
            }
            if (myTransform.name == "SpawnerPowerUps2") {
                slot = 2;
            }
            if (myTransform.name == "SpawnerPowerUps3") {
                slot = 3;
            }
            
            // The initial power-up is type 0, placed at z = 1.
            spawn(0, slot, false, 1f);
            
        }
        
    }
}
