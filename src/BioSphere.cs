/*
 * Models one circular area of terrain that measures its own ground and tree makeup and grows
 * contents to match. Start must run before Evaluate or SpawnAnimals, since both use the
 * controllers it caches. Evaluate recomputes water, mid and mountain shares only when the ground
 * version changes, and tree shares only when the tree version changes. It then tests each habitat
 * against those shares: matching populations get this sphere added to their available list,
 * matching sub-foliage habitats spawn food and sub-foliage, and habitats that stop matching have
 * their objects removed. The gotTrees flag lets helpers reuse the last tree query during an
 * Evaluate call.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using CalnoBex.Leaf;

/// <summary>
/// BioSphere holds pouplations (the veritble, animals), subFoilages (trees, bushes, stumps and such natural objects) and foods.
/// It continously updates its own internal measure of it's cintent by measuing aspects of the natural environment, such as
/// dencities of natural objects (trees 5 types, empty area) and types of ground (grass, earth, sand). Then it, again pr frame,
/// compares it's contents with the Habitat definition of populations and subFoilages. If they are compatible, they become active
/// and start to aspire the BioSphere, based on their rules. For populations, that means spawning more population; for subFoilages,
/// it means planting object, and for food, it means spawning food.
/// 
/// </summary>
public class BioSphere
{
    // indication of coverage, these proportions must add to 1.
    private float waterP, midP, mountainP, birchP, pineP, spruceP, alderP, oakP, emptyP;

    // tree collision holder
    private IntPtr[] treeRegister;
    /// <summary>
    /// The two versions record which NatureController versions the cached shares came from;
    /// treeCount is the hit count of the last tree query and bounds reads of treeRegister.
    /// </summary>
    private int treeCount, lastGroundVersion, lastObjectVersion;
    /// <summary>
    /// True during Evaluate, so CheckTreeDencity and GetFoilagePos read treeCount and treeRegister
    /// as left by the last tree query instead of querying again; false at other times.
    /// </summary>
    private bool gotTrees;

    // Animal collision holder
    private IntPtr[] animalRegister;
    /// <summary>
    /// Hit count of the last animal query, bounding reads of animalRegister.
    /// </summary>
    private int animalCount;
    private bool gotAnimals;

    /// <summary>
    /// Controllers cached by Start; null until then.
    /// </summary>
    NatureController nc;
    AnimalController ac;
    SubFoilageController sfc;

    // Cashed values
    public Vector2 Position;
    public float Radius;

    /// <summary>
    /// Summed birch, pine and spruce share; drives emptyP and the forest particle test.
    /// </summary>
    private float treeP;
    /// <summary>
    /// Reciprocal of the sphere's area, so each share is a single multiply: radius 10 gives 1 /
    /// 314.16, about 0.00318.
    /// </summary>
    private float totalArea_div;

    // SubFoilages
    private List<SubFoilageHabitat> activeSubFoilageHabitats;
    private List<SubFoilageInstance> subFoilageInstances;

    // Foods
    private bool AnimalSphere;
    /// <summary>
    /// Upper bound on foodObjects.Count; food spawning stops at this count until RemoveFood frees
    /// an entry.
    /// </summary>
    private int MaxFood;
    private List<FoodGameObject> foodObjects = new List<FoodGameObject>();
    /// <summary>
    /// One timestamp for all habitats, so FoodMinSpawnDelay is measured from the last food spawned
    /// by any habitat of this sphere.
    /// </summary>
    private float lastFoodSpawn;

    // Water rings
    private float lastWaterRing;

    /// <summary>
    /// Spawn a new BioSphere - this setp must happen in a Start() phase of a mono behaviour
    /// </summary>
    /// <param name="position">BioSphere position</param>
    /// <param name="radius">BioSphere radius</param>
    /// <param name="maxFood">Max number of food object in one sphere</param>
    /// <param name="animalSphere">Whether the sphere tru to attarct animals based on its evaluation</param>
    public BioSphere(Vector2 position, float radius, int maxFood, bool animalSphere)
    {
        Position = position;
        Radius = radius;
        AnimalSphere = animalSphere;
        MaxFood = maxFood;
        // Buffers handed by reference to GetCollisionRegister.
        treeRegister = new IntPtr[128];
        animalRegister = new IntPtr[128];
        // Starting at -1 makes the first Evaluate compute ground shares whenever GroundVersion
        // differs from -1.
        lastGroundVersion = -1;
        totalArea_div = 1 / (Mathf.PI * (Radius * Radius));
        activeSubFoilageHabitats = new List<SubFoilageHabitat>();
        subFoilageInstances = new List<SubFoilageInstance>();
    }

    /// <summary>
    /// Start time carch controler objects
    /// </summary>
    public void Start()
    {
        nc = SingleBehaviour<NatureController>.Instance;
        ac = SingleBehaviour<AnimalController>.Instance;
        sfc = SingleBehaviour<SubFoilageController>.Instance;
    }

    /// <summary>
    /// Evaluate content of bio sphere and all ites behaviuors
    /// </summary>
    /// <param name="animalPopulations">Animal Populations inventory</param>
    /// <param name="subFoilageHabitats">subFoilages inventory</param>
    public void Evaluate(ref AnimalPopulationInstance[] animalPopulations, ref SubFoilageHabitat[] subFoilageHabitats)
    {

        if (lastGroundVersion != nc.GroundVersion)
        {
            int left, mid, right;
            NatureLib.GetGroundStatistics(Position, Radius, out left, out mid, out right);
            // A float total keeps the divisions from truncating: counts 30, 50 and 20 give waterP
            // 0.3, midP 0.5 and mountainP 0.2. With all three counts zero, the shares are NaN.
            float total = left + mid + right;
            waterP = left / total;
            midP = mid / total;
            mountainP = right / total;
            lastGroundVersion = nc.GroundVersion;
        }

        // Set before the tree pass so helpers called later in this Evaluate skip their own tree
        // query.
        gotTrees = true;
        if (lastObjectVersion != nc.TreeVersion)
        {
            float birch = 0, pine = 0, spruce = 0, alder = 0, oak = 0;
            // Counts Tree-masked hits across the whole sphere; GetCollisionRegister then fills
            // treeRegister with their handles.
            treeCount = NatureLib.TestAllCollisionsMasked(Position, Radius, CollisionMask.Tree);
            if (treeCount != 0)
            {
                NatureLib.GetCollisionRegister(ref treeRegister);
                for (int i = 0; i < treeCount; i++)
                {
                    TreeObjectInstance t = CollisionRefObject.GetByPtr(treeRegister[i]) as TreeObjectInstance;
                    // The cast skips non-tree collision objects, and only masters of category Tree
                    // add area.
                    if (t != null && t.MasterObject.Category == NatureCategory.Tree)
                    {
                        // Area of the master object's disc: radius 2 gives 12.57, which in a
                        // radius-10 sphere adds about 0.04 to that species' share. Brushes other
                        // than the five listed add nothing.
                        float a = Mathf.PI * (t.MasterObject.Radius * t.MasterObject.Radius);
                        switch (t.OriginTreeBrush.BrushId)
                        {
                            case TreeCategory.Birch:
                                birch += a;
                                break;
                            case TreeCategory.Pine:
                                pine += a;
                                break;
                            case TreeCategory.Spruce:
                                spruce += a;
                                break;
                            case TreeCategory.Alder:
                                alder += a;
                                break;
                            case TreeCategory.Oak:
                                oak += a;
                                break;
                        }

                    }

                }
            }
            birchP = birch * totalArea_div;
            pineP = pine * totalArea_div;
            spruceP = spruce * totalArea_div;
            alderP = alder * totalArea_div;
            oakP = oak * totalArea_div;
            // treeP adds only birch, pine and spruce, while the oak and alder shares stand alone.
            // emptyP is its complement and drops below 0 when those three cover more than the
            // sphere's area.
            treeP = (birch + pine + spruce) * totalArea_div;
            emptyP = 1.0f - treeP;

            lastObjectVersion = nc.TreeVersion;
        }

        // Animal sphere? Then evaluate animals
        if (AnimalSphere)
        {
            // Keeps each population's AvailableBioSpheres in step with this evaluation; the
            // Contains checks prevent duplicates and skip removing an absent entry.
            foreach (AnimalPopulationInstance api in animalPopulations)
            {
                bool got = Evaluate(api.MasterPopulation);
                if (got)
                {
                    if (!api.AvailableBioSpheres.Contains(this))
                        api.AddBioSphere(this);
                }
                else
                {
                    if (api.AvailableBioSpheres.Contains(this))
                        api.RemoveBioSphere(this);
                }
            }
        }

        // Go trhough all habitats and determin if they are acditve in this bio sphere
        foreach (SubFoilageHabitat sfh in subFoilageHabitats)
        {
            // A matching habitat is made active and gets at most one food and one sub-foliage
            // spawn attempt in this call.
            if (Evaluate(sfh))
            {

                if (!activeSubFoilageHabitats.Contains(sfh))
                    activeSubFoilageHabitats.Add(sfh);

                // foods?
                if (sfh.Foods.Length > 0 && foodObjects.Count < MaxFood && (Time.time - lastFoodSpawn > sfh.FoodMinSpawnDelay))
                {
                    FoodGameObject f = sfh.GetRandomFood();

                    // Radius minus the food's radius keeps the food inside the sphere; 1.5 is the
                    // scale passed on for tree-hugging placement. Vector2.zero from GetFoilagePos
                    // means no position was found.
                    Vector2 pos = GetFoilagePos(Radius - f.Radius, f.Radius, f.TreeHugger, 1.5f, sfh);
                    if (pos != Vector2.zero)
                    {
                        FoodGameObject fgo = sfc.SpawnFood(f, pos, this, sfh);
                        if (fgo != null)
                        {
                            foodObjects.Add(fgo);
                            lastFoodSpawn = Time.time;
                        }
                    }
                }

                // need to spawn ?
                if (subFoilageInstances.Count < sfh.MaxSubFoilagePerBioSphere)
                {
                    // add subfoilage, first rare chance
                    float scale;
                    // Rare objects are rolled first; a successful rare roll skips plates and goes
                    // to the else branch.
                    bool spawnRare = sfh.RereObjects != null && sfh.RereObjects.Length > 0 && UnityEngine.Random.Range(0, 1.0f) < sfh.RareObjectChance;
                    if (!spawnRare && sfh.Plates.Length > 0 && UnityEngine.Random.Range(0, 1.0f) < sfh.PlateChance)
                    {
                        SubFoilageObject plate = sfh.GetRandomPlate();
                        scale = UnityEngine.Random.Range(plate.ScaleRange.x, plate.ScaleRange.y);
                        // Plate radius after scaling: radius 1 at scale 1.5 gives 1.5. It keeps
                        // the plate inside the sphere and bounds where contents go.
                        float plateRadius = plate.Radius * scale;

                        Vector2 pos = GetFoilagePos(Radius - plateRadius, plate.Radius, plate.TreeHugger, scale, sfh);

                        if (pos != Vector2.zero)
                        {
                            // spawn plate
                            SubFoilageInstance sfi = sfc.SpawnSubFoilage(sfh, plate, pos, scale, false);

                            // Contents below are still placed even when the plate spawn returned
                            // null.
                            if (sfi != null)
                                subFoilageInstances.Add(sfi);

                            // spawn contents
                            int contents = UnityEngine.Random.Range(2, 6);
                            for (int i = 0; i < contents; i++)
                            {
                                SubFoilageObject content = sfh.GetRandomObject();
                                // Objects not allowed on plates are skipped but still use up an
                                // attempt, so fewer than the rolled number may appear.
                                if (content.DontAllowPlates)
                                    continue;

                                scale = UnityEngine.Random.Range(content.ScaleRange.x, content.ScaleRange.y);
                                // Offset from the plate centre, bounded by the plate radius minus
                                // the content's scaled radius: a 1.5 plate and content 0.25 scaled
                                // by 2 leave 1.0.
                                Vector2 contentPos = pos + Vec2.RandomRangeDonut(plateRadius - (content.Radius * scale), 0);

                                SubFoilageInstance sfiContent = sfc.SpawnSubFoilage(sfh, content, contentPos, scale, true);
                                if (sfiContent != null)
                                    subFoilageInstances.Add(sfiContent);
                            }

                        }
                    }
                    else
                    {
                        SubFoilageObject sfo;
                        if (spawnRare)
                            sfo = sfh.GetRandomRareObject();
                        else
                            sfo = sfh.GetRandomObject();

                        // Scale is drawn before positioning because the margin from the sphere
                        // edge uses the scaled radius.
                        scale = UnityEngine.Random.Range(sfo.ScaleRange.x, sfo.ScaleRange.y);
                        Vector2 pos = GetFoilagePos(Radius - (sfo.Radius * scale), sfo.Radius, sfo.TreeHugger, scale, sfh);

                        if (pos != Vector2.zero)
                        {
                            // spawn object
                            SubFoilageInstance sfi = sfc.SpawnSubFoilage(sfh, sfo, pos, scale, true);

                            if (sfi != null)
                                subFoilageInstances.Add(sfi);
                        }
                    }
                }
            }
            else
            {
                // A habitat that stops matching is deactivated once, and its sub-foliage and food
                // are removed.
                if (activeSubFoilageHabitats.Contains(sfh))
                {
                    activeSubFoilageHabitats.Remove(sfh);
                    // go through
                    List<SubFoilageInstance> removeList = new List<SubFoilageInstance>();

                    foreach (SubFoilageInstance sfi in subFoilageInstances)
                    {
                        if (sfi.OriginHabitat == sfh)
                        {
                            removeList.Add(sfi);
                        }
                    }

                    // remove objects that not are in use anymore
                    List<FoodGameObject> removeFoodList = new List<FoodGameObject>();
                    // Food is collected here and killed below; foodObjects itself shrinks only
                    // through RemoveFood.
                    foreach (FoodGameObject fgo in foodObjects)
                    {
                        if (fgo.OriginHabitat == sfh)
                        {
                            removeFoodList.Add(fgo);
                        }
                    }

                    // remove all objects that we cant keep anymore
                    foreach (SubFoilageInstance sfi in removeList)
                    {
                        // Each instance dies and leaves subFoilageInstances, freeing room under
                        // the spawn cap.
                        sfi.Die(false);
                        subFoilageInstances.Remove(sfi);
                    }

                    // do the same for food
                    foreach (FoodGameObject fgo in removeFoodList)
                        fgo.KillMe();

                }
            }

        }

        // Water rings on deep enough water
        if (waterP > 0.2f && Time.time - lastWaterRing > 5f)
        {
            // Rings need more than 20% water and at least 5 seconds since the last ring. A random
            // point in the sphere is set at water level and passed through PosSafe. It is marked
            // only where the ground lies more than 1.5 below the water, so shallow spots give no
            // ring and leave the timer unchanged.
            Vector2 ringOffset = Vec2.RandomRangeDonut(Radius, 0);
            Vector3 ringPos = nc.PosSafe(new Vector3(Position.x + ringOffset.x, nc.WaterLevel, Position.y + ringOffset.y), 2f);
            float depth = NatureLib._GetDepth(ringPos.x, ringPos.z);
            if (depth < nc.WaterLevel - 1.5f)
            {
                SingleBehaviour<WaterRingEffect>.Instance.MarkAtPos(ringPos);
                lastWaterRing = Time.time;
            }
        }

        // Ambient particles run only for animal spheres in zoom view.
        if (AnimalSphere && nc.ViewMode == NatureViewMode.ZoomView)
        {
            // Forest particles?
            //      go on only in zoomview since we almost never have any here in overview

            bool forest = treeP > 0.18f || oakP > 0.1f;
            // Forest means over 18% birch, pine and spruce or over 10% oak; snow means over 40%
            // mountain ground.
            bool snow = mountainP > 0.4f;
            if (forest || snow)
            {
                Vector3 camPos = SingleBehaviour<CameraController>.Instance.MainCamera.transform.position;
                Vector3 biospherePos = new Vector3(Position.x, camPos.y, Position.y);
                // The camera's own height is copied into the sphere point, so this is a horizontal
                // distance.
                float camDist = (camPos - biospherePos).magnitude;

                // is camera close enough?
                if (camDist < 40)
                {
                    // Particles start 2 units above the ground at the sphere centre.
                    biospherePos = new Vector3(Position.x, 0, Position.y);
                    biospherePos.y = NatureLib._GetDepth(biospherePos.x, biospherePos.z) + 2;
                    // Snow takes precedence, so a sphere that is both snowy and forested shows
                    // only snow.
                    if (snow)
                    {
                        biospherePos.y += SingleBehaviour<SnowEffect>.Instance.OffsetY;
                        SingleBehaviour<SnowEffect>.Instance.Fire(biospherePos);
                    }
                    else if (forest)
                    {
                        SingleBehaviour<ForestParticles>.Instance.Fire(biospherePos);
                        // Falling leaves are added when oak, alder and birch together exceed 18%.
                        if (oakP + alderP + birchP > 0.18f)
                        {
                            biospherePos.y += SingleBehaviour<FallingLeafs>.Instance.OffsetY;
                            SingleBehaviour<FallingLeafs>.Instance.Fire(biospherePos);
                        }
                    }
                }
            }
        }

        // Resetting gotTrees makes calls outside Evaluate run their own tree query.
        gotAnimals = false;
        gotTrees = false;
    }

    private void FoodKiller()
    {
    }

    /// <summary>
    /// Tree huggers go in a ring around the stem of a random tree from the tree hits. Without
    /// cached hits, the query searches only within objectRadius of the sphere centre. Example: stem
    /// radius 0.3, object radius 0.5 and scale 2 give tr 1.3, and with TreeHugeDistance 0.4 the
    /// spot lies 1.3 to 1.7 from the tree. Vector2.zero is returned when no tree is found.
    /// </summary>
    private Vector2 GetFoilagePos(float r, float objectRadius, bool TreeHugger, float scale, SubFoilageHabitat hab)
    {
        if (TreeHugger)
        {
            if (!gotTrees)
            {
                treeCount = NatureLib.TestAllCollisionsMasked(Position, objectRadius, CollisionMask.Tree);
                NatureLib.GetCollisionRegister(ref treeRegister);
            }
            if (treeCount == 0)
                return Vector2.zero;

            TreeObjectInstance t = CollisionRefObject.GetByPtr(treeRegister[UnityEngine.Random.Range(0, treeCount)]) as TreeObjectInstance;
            if (t != null)
            {
                float tr = t.MasterObject.StemRadius + objectRadius * scale; // Subfoilage*cale
                return t.CollisionPosition + Vec2.RandomRangeDonut(tr + hab.TreeHugeDistance, tr);
            }
        }


        // Non-huggers, and huggers whose chosen hit is not a tree, get a random point within r of
        // the centre.
        return Position + Vec2.RandomRangeDonut(r, 0);
    }

    public void SpawnAnimals(AnimalPopulationInstance popInst, Vector3 emitPos)
    {

        // Spawning needs an animal sphere, a place in the population's available list, room under
        // both density limits and the population's own CanSpawn.
        if (AnimalSphere)
        {
            // test to add currently in the spehere
            bool canSpawn = popInst.AvailableBioSpheres.Contains(this);

            if (canSpawn && EvaluatePopulation(popInst) && popInst.CanSpawn())
            {
                AnimalGameObject animal = popInst.MasterPopulation.GetRandomAnimal();
                float angle = UnityEngine.Random.Range(0, 2 * Mathf.PI);
                // Random polar offset up to Radius - 1 from the centre; SpawnAnimal may still
                // shift it by its scatter.
                float radius = UnityEngine.Random.Range(0, Radius - 1);
                Vector2 pos = Position + new Vector2(Mathf.Sin(angle) * radius, Mathf.Cos(angle) * radius);
                AnimalObjectInstance aoi = ac.SpawnAnimal(pos, animal, popInst, this, emitPos);
                // Null means the global cap or a collision stopped the spawn.
                if (aoi != null)
                {
                    bool isPolar = false;
                    // Populations that allow it become polar when the ground at the spawn point is
                    // at or above MountainLevel.
                    if (popInst.MasterPopulation.CanBePolar && NatureLib._GetDepth(pos.x, pos.y) >= nc.MountainLevel)
                    {
                        aoi.MakePolar();
                        isPolar = true;
                    }

                    // check variant
                    if (!isPolar && popInst.MasterPopulation.UsesVariant && UnityEngine.Random.Range(0, 1.0f) < popInst.MasterPopulation.VariantChance)
                    {
                        aoi.MakeVariant();
                    }

                    // The placed object's position feeds the effects, since it can differ from
                    // pos.
                    Vector3 completePos = aoi.animalGameObject.transform.position;
                    float birthScale = 1.0f;

                    SingleBehaviour<BoomEffect>.Instance.Fire(completePos, birthScale);

                    AnimalTrail.MakeTrails(emitPos, completePos, birthScale);
                }
            }
        }
    }

    // quick test for make new Population in BioSphere
    private bool EvaluatePopulation(AnimalPopulationInstance popInst)
    {
        // gotAnimals is never set true in this class, so each call runs a fresh Animal-masked
        // query.
        if (!gotAnimals)
        {
            animalCount = NatureLib.TestAllCollisionsMasked(Position, Radius, CollisionMask.Animal);
            NatureLib.GetCollisionRegister(ref animalRegister);
        }
        // The total count of animals in the sphere is checked first, then the count of this
        // population only.
        if (animalCount >= popInst.MasterPopulation.MaxPopulationDensity)
            return false;

        int intraCount = 0;
        for (int i = 0; i < animalCount; i++)
        {
            AnimalObjectInstance aoi = CollisionRefObject.GetByPtr(animalRegister[i]) as AnimalObjectInstance;
            if (aoi.PopulationInstance == popInst)
                intraCount++;
        }

        if (intraCount >= popInst.MasterPopulation.MaxSelfPopulationDensity)
            return false;

        return true;
    }

    /// <summary>
    /// Evaluate a Habitat object
    /// </summary>
    /// <param name="habitat"></param>
    /// <returns></returns>
    public bool Evaluate(HabitatSO habitat)
    {
        // Test land type
        if (waterP < habitat.WaterPercent)
            return false;
        // Each habitat figure is a minimum share: a share below it rejects the habitat, and a zero
        // figure accepts any share.
        if (midP < habitat.MidPercent)
            return false;
        if (mountainP < habitat.MountainPercent)
            return false;

        // Test tree types
        if (birchP < habitat.BirchPercent)
            return false;
        // A nonzero tree requirement also needs CheckTreeDencity to find a tree whose Density lies
        // in GeneralTreeDensity; the check repeats for each nonzero requirement with the same
        // result.
        if (habitat.BirchPercent != 0 && !CheckTreeDencity(habitat.GeneralTreeDensity))
            return false;

        if (pineP < habitat.PinePercent)
            return false;
        if (habitat.PinePercent != 0 && !CheckTreeDencity(habitat.GeneralTreeDensity))
            return false;

        if (spruceP < habitat.SprucePercent)
            return false;
        if (habitat.SprucePercent != 0 && !CheckTreeDencity(habitat.GeneralTreeDensity))
            return false;

        if (alderP < habitat.AlderPercent)
            return false;
        if (habitat.AlderPercent != 0 && !CheckTreeDencity(habitat.GeneralTreeDensity))
            return false;

        if (oakP < habitat.OakPercent)
            return false;
        if (habitat.OakPercent != 0 && !CheckTreeDencity(habitat.GeneralTreeDensity))
            return false;

        if (treeP < habitat.TreePercent)
            return false;
        if (habitat.TreePercent != 0 && !CheckTreeDencity(habitat.GeneralTreeDensity))
            return false;

        // emptyP is 1 minus treeP, so oak and alder cover does not reduce it.
        if (emptyP < habitat.EmptyPercent)
            return false;

        // that went well
        return true;
    }

    // test if the aggregated value (in tree everything) falls inside of the prescribed interval
    private bool CheckTreeDencity(Vector2 minMax)
    {
        // Outside Evaluate this queries trees afresh; inside it, the cached hits are reused. The
        // range is inclusive at both ends, so 0.2 to 0.6 accepts a Density of 0.6. With no trees
        // both paths end in false, so a nonzero tree requirement then always fails.
        if (!gotTrees)
        {
            treeCount = NatureLib.TestAllCollisionsMasked(Position, Radius, CollisionMask.Tree);
            NatureLib.GetCollisionRegister(ref treeRegister);
        }

        if (treeCount == 0 && minMax.y != 0)
            return false;

        for (int i = 0; i < treeCount; i++)
        {
            TreeObjectInstance t = CollisionRefObject.GetByPtr(treeRegister[i]) as TreeObjectInstance;
            if (t != null)
            {
                if (t.Density >= minMax.x && t.Density <= minMax.y)
                    return true;
            }

        }

        return false;
    }

    public Vector2 GetRandomPosition(float padding = 0)
    {
        Vector3 p3 = Vec2.XYZ(Position);
        // padding shrinks the radius, keeping the point that far inside the edge.
        float r = Radius - padding;

        return Vec2.XZ(p3 + Vec3.RandomRangeDonut(0, r));
    }

    internal void RemoveFood(FoodGameObject foodGameObject)
    {
        // Frees a slot under MaxFood; removing food that is not in the list changes nothing.
        foodObjects.Remove(foodGameObject);
    }

    internal bool HitTest(Vector2 p)
    {
        // The comparison is strict, so a point exactly Radius away counts as outside.
        return (p - Position).magnitude < Radius;
    }
}
