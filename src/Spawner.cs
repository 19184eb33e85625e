/*
 * Builds the starting column of blocks for one spawner. Start moves the spawner to a fixed x
 * chosen by its name. spawnFirst then rolls a value for each of eleven blocks with
 * GenerateBlockRandom and instantiates them bottom to top, recording them in blox. All spawners
 * share a static array sorted by name, which the first one to start fills. Awake must run before
 * Start because Start reads the cached transform, and nothing is set up when
 * MainMenu.isGameRestarted is set.
 */
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Spawner : MonoBehaviour {
    
    public Group[] groups;
    
    /// <summary>
    /// Blocks spawned by this spawner in creation order; Start creates the list when it is null and
    /// spawnFirst appends to it.
    /// </summary>
    public IList<Group> blox;
    
    Transform myTransform;
    
    /// <summary>
    /// Shared by every Spawner and ordered by GameObject name; it is filled only when it is null or
    /// empty, so later spawners reuse the first one's result.
    /// </summary>
    public static Spawner[] spawners;
    
    /// <summary>
    /// Local scale given to the bottom block in spawnFirst.
    /// </summary>
    public static Vector2 scaleRatio1 = new Vector2(100.0f, 100.0f);
    
    float widthHeightRatio;
    
    public void Awake() {
       myTransform = transform;
    }
    
    /// <summary>
    /// Returns a min/max pair for Random.Range(int, int), whose max is exclusive except when both
    /// are equal, in which case min is returned. A 1 or 2 comes with chance 0.65, split by level.
    /// Otherwise a second independent roll gives 3 to 9 with chance 0.35 × 0.05 = 1.75 percent, and
    /// 0 with chance 0.35 × 0.95 = 33.25 percent.
    /// </summary>
    public int[] GenerateBlockRandom() {
       int[] arrayGenerate = new int[2];
       if (Random.value <= 0.65) {
           // Up to level 12 a 2 comes 55 percent of the time within this branch (0.65 × 0.55 =
           // 35.75 percent overall); above level 12 it comes 60 percent of the time (39 percent
           // overall).
           if (Scoring.level <= 12) {
               if (Random.value <= 0.55f) {
                   arrayGenerate[0] = 2;
                   arrayGenerate[1] = 2;
                   return arrayGenerate;
               }
               else {
                   arrayGenerate[0] = 1;
                   arrayGenerate[1] = 1;
                   return arrayGenerate;
               }
               
           }
           else {
               if (Random.value <= 0.6f) {
                   arrayGenerate[0] = 2;
                   arrayGenerate[1] = 2;
                   
               }
               else {
                   arrayGenerate[0] = 1;
                   arrayGenerate[1] = 1;
                   
               }
               return arrayGenerate;
           }
       }
       else if (Random.value <= 0.05f) {
           arrayGenerate[0] = 3;
           // Random.Range(3, 10) excludes 10, so this case yields 3 through 9.
           arrayGenerate[1] = 10;
           return arrayGenerate;  
       }
       else {
           arrayGenerate[0] = 0;
           arrayGenerate[1] = 0;
           return arrayGenerate;
       }
      
    }
    
    
    /// <summary>
    /// Must run after Start has placed the spawner, since posX comes from the current position.
    /// Rows are 252 units apart, from y = -1149 up to y = 1371 (−1149 + 10 × 252), which matches
    /// the 252-unit spacing of the spawner columns.
    /// </summary>
    public void spawnFirst () {
        int[] arrayBlock1 = GenerateBlockRandom();
        int[] arrayBlock2 = GenerateBlockRandom();
        int[] arrayBlock3 = GenerateBlockRandom();
        int[] arrayBlock4 = GenerateBlockRandom();
        int[] arrayBlock5 = GenerateBlockRandom();
        int[] arrayBlock6 = GenerateBlockRandom();
        int[] arrayBlock7 = GenerateBlockRandom();
        int[] arrayBlock8 = GenerateBlockRandom();
        int[] arrayBlock9 = GenerateBlockRandom();
        int[] arrayBlock10 = GenerateBlockRandom();
        int[] arrayBlock11 = GenerateBlockRandom();
        
        int b1 = Random.Range(arrayBlock1[0], arrayBlock1[1]);
        int b2 = Random.Range(arrayBlock2[0], arrayBlock2[1]);
        int b3 = Random.Range(arrayBlock3[0], arrayBlock3[1]);
        int b4 = Random.Range(arrayBlock4[0], arrayBlock4[1]);
        int b5 = Random.Range(arrayBlock5[0], arrayBlock5[1]);
        int b6 = Random.Range(arrayBlock6[0], arrayBlock6[1]);
        int b7 = Random.Range(arrayBlock7[0], arrayBlock7[1]);
        int b8 = Random.Range(arrayBlock8[0], arrayBlock8[1]);
        int b9 = Random.Range(arrayBlock9[0], arrayBlock9[1]);
        int b10 = Random.Range(arrayBlock10[0], arrayBlock10[1]);
        int b11 = Random.Range(arrayBlock11[0], arrayBlock11[1]);
        
        float posX = transform.position.x;
        
        // Only this bottom block is parented to the drawing canvas and scaled. It also sits at z =
        // -5, while the other ten use z = 0.
        Group group = Instantiate(groups[0], new Vector3(posX, -1149, -5) , Quaternion.identity);
        group.transform.parent = DrawTexure.instanceDrawTexure.canvas.transform;
        group.transform.localScale = new Vector3(scaleRatio1.x, scaleRatio1.y, -5);
        group.setBlockProperties(b1);
        blox.Add(group);
        
        group = Instantiate(groups[0], new Vector3(posX, -897, 0), Quaternion.identity);
        group.setBlockProperties(b2);
        blox.Add(group);
        
        group = Instantiate(groups[0], new Vector3(posX, -645, 0), Quaternion.identity);
        group.setBlockProperties(b3);
        blox.Add(group);
        
        group = Instantiate(groups[0], new Vector3(posX, -393, 0), Quaternion.identity);
        group.setBlockProperties(b4);
        blox.Add(group);
        
        group = Instantiate(groups[0], new Vector3(posX, -141, 0), Quaternion.identity);
        group.setBlockProperties(b5);
        blox.Add(group);
        
        group = Instantiate(groups[0], new Vector3(posX, 111, 0), Quaternion.identity);
        group.setBlockProperties(b6);
        blox.Add(group);
        
        group = Instantiate(groups[0], new Vector3(posX, 363, 0), Quaternion.identity);
        group.setBlockProperties(b7);
        blox.Add(group);
        
        group = Instantiate(groups[0], new Vector3(posX, 615, 0), Quaternion.identity);
        group.setBlockProperties(b8);
        blox.Add(group);
        
        group = Instantiate(groups[0], new Vector3(posX, 867, 0), Quaternion.identity);
        group.setBlockProperties(b9);
        blox.Add(group);
        
        group = Instantiate(groups[0], new Vector3(posX, 1119, 0), Quaternion.identity);
        group.setBlockProperties(b10);
        blox.Add(group);
        
        group = Instantiate(groups[0], new Vector3(posX, 1371, 0), Quaternion.identity);
        group.setBlockProperties(b11);
        blox.Add(group);
        
        // Indices 0 to 10 assume blox was empty on entry, so that they address exactly the eleven
        // groups just added.
        blox[0].gameObject.layer = LayerMask.NameToLayer("Block"); 
        blox[1].gameObject.layer = LayerMask.NameToLayer("Block"); 
        blox[2].gameObject.layer = LayerMask.NameToLayer("Block"); 
        blox[3].gameObject.layer = LayerMask.NameToLayer("Block"); 
        blox[4].gameObject.layer = LayerMask.NameToLayer("Block"); 
        blox[5].gameObject.layer = LayerMask.NameToLayer("Block"); 
        blox[6].gameObject.layer = LayerMask.NameToLayer("Block");
        
        blox[7].gameObject.layer = LayerMask.NameToLayer("Block");
        blox[8].gameObject.layer = LayerMask.NameToLayer("Block");
        blox[9].gameObject.layer = LayerMask.NameToLayer("Block");
        blox[10].gameObject.layer = LayerMask.NameToLayer("Block");
        
    }

    private void Start() {
        // A restarted game skips all setup here, leaving blox, spawners and the position as they
        // are.
        if (!MainMenu.isGameRestarted) {
            if (blox == null) {
                blox = new List<Group>(); //INITIALIZE EMPTY INSTANCE OF LIST
            }
            if (spawners == null || spawners.Length == 0) {
                // Sorting by name gives a fixed order, e.g. Spawner1 before Spawner2, whatever
                // order FindObjectsOfType returns.
                Spawner[] unsortedSpawners = FindObjectsOfType<Spawner>();
                spawners = unsortedSpawners.OrderBy(c => c.name).ToArray();
            }
            
            // Only these four exact names are moved. The columns are 252 units apart, from x =
            // -452.5 to x = 303.5, all at y = 1280 and z = -5. Any other name keeps its scene
            // position.
            if (myTransform.name == "Spawner1") {
                myTransform.position = new Vector3(-452.5f, 1280f, -5f);
            }
            if (myTransform.name == "Spawner2") {
                myTransform.position = new Vector3(-200.5f, 1280f, -5f);
            }
            if (myTransform.name == "Spawner3") {
                myTransform.position = new Vector3(51.5f, 1280f, -5f);
            }
            if (myTransform.name == "Spawner4") {
                myTransform.position = new Vector3(303.5f, 1280f, -5f);
            }
            
            spawnFirst();
            
            
        }
        
        
    }
}
