/*
 * Spawns, registers and removes animal instances under a global population cap, and picks which
 * nearby animals get their ambient audio updated. SpawnAnimal turns a 2D position into a placed
 * game object plus a NatureLib collision entry, then stores the resulting instance in a dictionary
 * keyed by its PtrKey; RemoveAnimal takes it out again. Update runs only in zoom view: on a timer
 * it rebuilds the list of nearest animals, and between rebuilds it updates their audio. The
 * collision helpers wrap NatureLib masked queries, and GetAnimalsInArea maps query hits back to
 * animal instances.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AnimalController : SingleBehaviour<AnimalController>
{
    /// <summary>
    /// Callback type for ForeachAnimal; inside this class the name hides System.Action.
    /// </summary>
    public delegate void Action(AnimalObjectInstance animal);
    public delegate void AnimalSpawnedHandler(AnimalCategory animal);

    private NatureController natureController;

    // Prefabs for trails and thought model
    public GameObject TrailPrefab;

    // Animal list
    public int MaxGlobalAnimalPopulation = 35;
    /// <summary>
    /// Every live animal keyed by its PtrKey; its Count is what MaxGlobalAnimalPopulation is
    /// checked against, so entries must leave through RemoveAnimal before new spawns are allowed
    /// again.
    /// </summary>
    private Dictionary<int, AnimalObjectInstance> animalRegister = new Dictionary<int, AnimalObjectInstance>();
    /// <summary>
    /// Raised once per successful SpawnAnimal, after the animal is registered and its population
    /// notified, with the spawned animal's category.
    /// </summary>
    public event AnimalSpawnedHandler OnAnimalSpawned;

    // container trasform
    private Transform trans;

    // Material for animals
    public Shader AnimalShader, FadeAnimalShader;

    // Need to export as and uncompressed Png!
    public Mesh ThoughtModel;
    public Texture2D SurpriseTexture, AcornTexture, MushroomTexture, BlueBerryTexture, RedBerryTexture, FishTexture;

    // Spawn radius for animals and Load radius for their script parts
    public static float ANIMAL_SPAWN_RADIUS = 0.6f;

    //Ambient sounds
    private CameraController cameraController;
    public float AmbientSoundPeriod = 2f;
    public float AnimalAmbientSoundRadius;
    public int MaxAmbientLoops = 5;

    /// <summary>
    /// Shared by all spawns and passed by reference to PlaceCollision; the static constructor sets
    /// its mask to Animal, so placed entries are found by Animal-masked queries such as
    /// GetAnimalsInArea.
    /// </summary>
    private static NatureLib.CollisionConfig animalCollisionConfig;
    /// <summary>
    /// Counts down in Update; dropping below zero triggers a new selection of ambient loops.
    /// </summary>
    private float ambientTimer = 0f;

    /// <summary>
    /// currentLoops holds the animals whose audio is updated each frame between selections;
    /// newLoops is the scratch list a selection is built in before being copied over.
    /// </summary>
    private List<AnimalGameObject> currentLoops = new List<AnimalGameObject>(), newLoops = new List<AnimalGameObject>();

    // animation curve for growing
    public AnimationCurve GrowCurve, FullGrowCurve;

    // animate timing
    public float GrowDuration = 1.48f, FullGrowDuration = 1.48f, HungerTime = 30;

    static AnimalController()
    {
        animalCollisionConfig = default(NatureLib.CollisionConfig);
        animalCollisionConfig.mask = CollisionMask.Animal;
    }

    void Awake()
    {
        // Cached container transform that every spawned animal is parented under.
        trans = this.transform;

    }

    void Start()
    {
        // Update and the collision helpers use these cached controllers.
        natureController = NatureController.Instance;
        cameraController = CameraController.Instance;
    }

    /// <summary>
    /// Spawns an animal, and puts it in the controller register and returns newly created AnimalObjectInstance or null if no spawn was made.
    /// </summary>
    /// <param name="position"></param>
    /// <param name="animal"></param>
    /// <returns></returns>
    public AnimalObjectInstance SpawnAnimal(Vector2 position, AnimalGameObject animal, AnimalPopulationInstance popInst, BioSphere bioSphere, Vector3 EmitPos)
    {

        // The cap is checked first: with the default of 35, the 36th spawn returns null without
        // touching NatureLib.
        if (animalRegister.Count >= MaxGlobalAnimalPopulation)
        {
            return null;
        }

        // safe position
        position = NatureController.Instance.PosSafe2DWithScatter(position, ANIMAL_SPAWN_RADIUS);

        // test right away
        if (!TestCollision(position, ANIMAL_SPAWN_RADIUS))
        {

            // spwan and add armin to controller
            Vector3 spawnPos = new Vector3(position.x, NatureLib.GetDepth(position), position.y);
            // Random yaw from 0 to 360 degrees, at the ground height given by GetDepth.
            Quaternion spawnRotation = Quaternion.Euler(0, UnityEngine.Random.Range(0f, 360f), 0);
            GameObject goAnimal = Instantiate(animal.gameObject, spawnPos, spawnRotation) as GameObject;
            goAnimal.transform.parent = trans;
            AnimalGameObject ago = goAnimal.GetComponent<AnimalGameObject>();
            // Prefabs lacking the component get one added, so the instance always has an
            // AnimalGameObject to wrap.
            if (ago == null)
            {
                ago = goAnimal.AddComponent<AnimalGameObject>();
            }

            IntPtr animalPtr;
            // Places a disc of ANIMAL_SPAWN_RADIUS at the 2D position and returns its native
            // handle, which the instance keeps; this entry is what later Animal-masked queries
            // find.
            NatureLib.PlaceCollision(position, ANIMAL_SPAWN_RADIUS, out animalPtr, ref animalCollisionConfig);
            AnimalObjectInstance aoi = new AnimalObjectInstance(ago, popInst, bioSphere, animalPtr, position);

            // Dictionary.Add throws if PtrKey is already present, so each collision handle must
            // give a distinct key.
            animalRegister.Add(aoi.PtrKey, aoi);
            // The population is notified only after the animal is in the register.
            popInst.OnSpawn();

            if (OnAnimalSpawned != null) OnAnimalSpawned(ago.AnimalCategory);
            return aoi;
        }

        // Reached when the scattered position overlaps tree stems, animals or solid sub-foliage.
        return null;
    }

    #region Animal ambience sounds

    /// <summary>
    /// Outside zoom view the timer is frozen and no audio is updated. With AmbientSoundPeriod 2, a
    /// new selection runs about every 2 seconds, and UpdateAudio is skipped on that frame.
    /// </summary>
    public void Update()
    {
        //Only compute in zoomview
        if (natureController.ViewMode == NatureViewMode.ZoomView)
        {
            ambientTimer -= Time.deltaTime;
            if (ambientTimer < 0)
            {
                ComputeAnimalAmbientSounds();
                ambientTimer = AmbientSoundPeriod;
            }
            else
            {
                foreach (AnimalGameObject ago in currentLoops)
                {
                    if (ago != null && ago.gameObject != null)
                    {
                        ago.UpdateAudio();
                    }
                }
            }
        }
    }

    private void ComputeAnimalAmbientSounds()
    {

        // Distances are measured from the zoom view camera.
        Camera cam = cameraController.zoomviewCamera.camera;

        Vector3 cameraPos = cam.transform.position;

        List<AnimalObjectInstance> animalList = new List<AnimalObjectInstance>(animalRegister.Values);
        List<AnimalGameObject> candidateAnimals = new List<AnimalGameObject>();

        animalList.ForEach((AnimalObjectInstance a) =>
        {
            // Only animals strictly closer than AnimalAmbientSoundRadius become candidates.
            if (Vector3.Distance(a.animalGameObject.Movement.position, cameraPos) < AnimalAmbientSoundRadius)
            {
                candidateAnimals.Add(a.animalGameObject);
            }
        });


        // Orders candidates nearest first.
        candidateAnimals.Sort((AnimalGameObject a, AnimalGameObject b) =>
        {
            return Vector3.Distance(a.Movement.position, cameraPos) < Vector3.Distance(b.Movement.position, cameraPos) ? -1 : 1;
        });

        newLoops.Clear();
        int soundCount = 0;
        // Keeps the nearest MaxAmbientLoops candidates: with 8 candidates and a limit of 5, the 5
        // closest. The counter is tested after adding, so a limit of 0 or less still keeps one.
        foreach (AnimalGameObject ago in candidateAnimals)
        {
            newLoops.Add(ago);
            if (++soundCount >= MaxAmbientLoops)
            {
                break;
            }

        }

        currentLoops.Clear();
        // A fresh copy, so clearing newLoops on the next selection does not empty currentLoops.
        currentLoops = new List<AnimalGameObject>(newLoops);

    }
    #endregion

    /// <summary>
    /// Determin mask colission bit mask for animals
    /// </summary>
    /// <returns></returns>
    public int GetCollsionFilter(bool flying = false)
    {
        // Flying animals collide only with other animals; ground animals also hit tree stems and
        // solid sub-foliage.
        return flying ? CollisionMask.Animal : CollisionMask.TreeStem | CollisionMask.Animal | CollisionMask.SolidSubFoilage;
    }

    public bool TestCollision(Vector2 position, float radius, bool flying = false)
    {
        return NatureLib.TestCollisionMasked(position, radius, GetCollsionFilter(flying));
    }

    /// <summary>
    /// Same masked query as TestCollision, returning the hit count instead of a bool.
    /// </summary>
    public int TestAllCollisions(Vector2 position, float radius, bool flying = false)
    {
        return NatureLib.TestAllCollisionsMasked(position, radius, GetCollsionFilter(flying));
    }

    /// <summary>
    /// The action must not add or remove animals (for example via RemoveAnimal), since changing a
    /// Dictionary during enumeration throws InvalidOperationException.
    /// </summary>
    public void ForeachAnimal(Action action)
    {
        foreach (KeyValuePair<int, AnimalObjectInstance> kp in animalRegister)
        {
            action(kp.Value);
        }
    }

    public void ShowOverViewAnimals()
    {
        ForeachAnimal(delegate (AnimalObjectInstance animal)
        {
            animal.ShowOverViewVersion();
        });
    }

    public void ShowZoomViewAnimals()
    {
        ForeachAnimal(delegate (AnimalObjectInstance animal)
        {
            animal.ShowZoomViewVersion();
        });
    }

    /// <summary>
    /// The position is clamped by PosSafe2D first; only tree stems are counted.
    /// </summary>
    public int TestNatureCollision(Vector2 position, float radius)
    {
        position = natureController.PosSafe2D(position, radius);
        return NatureLib.TestAllCollisionsMasked(position, radius, CollisionMask.TreeStem);
    }

    public int TestAnimalCollision(Vector2 position, float radius)
    {
        position = natureController.PosSafe2D(position, radius);
        return NatureLib.TestAllCollisionsMasked(position, radius, CollisionMask.Animal);
    }


    public List<AnimalObjectInstance> GetAnimalsInArea(Vector2 position, float radius)
    {
        List<AnimalObjectInstance> l = new List<AnimalObjectInstance>();
        position = natureController.PosSafe2D(position, radius);
        // The masked test runs first, and GetCollisionRegister is called after it and before
        // NatureLib.CollisionRegister is read, whose first count entries hold the hit handles.
        int count = NatureLib.TestAllCollisionsMasked(position, radius, CollisionMask.Animal);

        if (count > 0)
        {
            NatureLib.GetCollisionRegister();
            for (int i = 0; i < count; i++)
            {
                CollisionRefObject cro = CollisionRefObject.GetByPtr(NatureLib.CollisionRegister[i]);
                // Hits whose object is not an AnimalObjectInstance are dropped, so the list can be
                // shorter than count.
                AnimalObjectInstance aoi = cro as AnimalObjectInstance;
                if (aoi != null)
                {
                    l.Add(aoi);
                }
            }
        }
        return l;
    }

    public void RemoveAnimal(AnimalObjectInstance animalInst)
    {
        // Removing the entry frees room under MaxGlobalAnimalPopulation; a key not in the
        // dictionary is simply ignored by Remove.
        animalRegister.Remove(animalInst.PtrKey);
        animalInst.Destroy();
    }
}
