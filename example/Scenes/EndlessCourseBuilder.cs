// Builds an endless course in the game scene: ground that the generator keeps laying ahead of the
// car, and the endless manager with its milestone and record sign, which stand on that ground at
// distances counted from x 45.
using UnityEngine;
using static Scenes;

public static class EndlessCourseBuilder
{
    public static void Build()
    {
        Scenes.Print("Endless course of " + GameInfo.CurrentEpisodeData.Code + ", record " + GameInfo.CurrentEpisodeData.EndlessScore);

        GameObject course = new GameObject("Course");
        course.AddComponent<RalvarexGenerator>();
        Child(course, "Endless Terrain").AddComponent<EndlessGeneratorTerrain>();

        EndlessManager manager = new GameObject("Endless Manager").AddComponent<EndlessManager>();
        manager.Milestone = Milestone();
        manager.EndlessRecordSign = Host.CreatePrefab("Endless Record Sign");
        manager.EndlessRecordSign.AddComponent<EndlessRecordSign>();
    }

    // A sign that the car drives through, 4 tall; the first stands over the start's ground at x 45.
    private static GameObject Milestone()
    {
        GameObject milestone = Host.CreatePrefab("Milestone");
        milestone.transform.position = new Vector3(0, 2.5f, 0);
        BoxCollider2D collider = milestone.AddComponent<BoxCollider2D>();
        collider.isTrigger = true;
        collider.size = new Vector2(1, 4);
        EndlessMilestone sign = milestone.AddComponent<EndlessMilestone>();
        sign.WaterSplash = Child(milestone, "Water Splash");
        sign.WaterSplash.SetActive(false);
        sign.Cheerleader = Child(milestone, "Cheerleader");
        sign.MilestoneValue = Child(milestone, "Milestone Value").AddComponent<TextMesh>();
        return milestone;
    }

}
