/*
 * Generates n spawn points at a fixed height. Battle spawns and non-passenger pointSpawn calls use
 * rejection sampling inside a square of half-width range around center. Each point stays 2000 to
 * 5000 units from center, and each consecutive pair stays between pointsDistance and 5000 apart.
 * Passenger tasks instead read candidate coordinates from a per-city text resource, which
 * getPointData loads into the shared static pointData, and chain the points from a random first
 * line.
 */
using UnityEngine;
using System.Globalization;

public class RandomPointSpawner : MonoBehaviour
{
    public static string pointData;
    public static TextAsset pointOriginData;
    /// <summary>
    /// Starts at 15000, but both sampling paths overwrite it with 2000 before use.
    /// </summary>
    static float airportDis = 15000f;
    /// <summary>
    /// Bounds in world units for consecutive passenger points: a candidate qualifies when its
    /// distance from the previous point is at least minDistance and below maxDistance.
    /// </summary>
    static float minDistance = 2000f;
    static float maxDistance = 5000f;
    public static Vector3[] pointSpawnInBattle(Vector3 center, int n, float height, float range, float pointsDistance)
    {
        Vector3[] result = new Vector3[n];

        float x0 = center.x;
        float z0 = center.z;
        float xmin = x0 - range;
        float xmax = x0 + range;
        float zmin = z0 - range;
        float zmax = z0 + range;
        RandomPointSpawner.airportDis = 2000f;

        for (int i = 0; i < n; i++)
        {
            float x = UnityEngine.Random.Range(xmin, xmax);
            float z = UnityEngine.Random.Range(zmin, zmax);

            result[i] = new Vector3(x, height, z);

            // Redraws until the point is 2000 to 5000 from center and, after the first point,
            // pointsDistance to 5000 from the previous one; the loop ends only if range lets the
            // square reach those rings. Distances are 3D, so a center.y different from height adds
            // to them. Example: with center at the origin and height 0, the sample (3000, 0, 4000)
            // is exactly 5000 away and is kept.
            while (((i > 0) && ((Vector3.Distance(result[i], result[i - 1]) < (pointsDistance)) || (Vector3.Distance(result[i], result[i - 1]) > 5000f)))
                || ((Vector3.Distance(result[i], center) < RandomPointSpawner.airportDis) || (Vector3.Distance(result[i], center) > 5000f)))
            {
                x = UnityEngine.Random.Range(xmin, xmax);
                z = UnityEngine.Random.Range(zmin, zmax);
                result[i] = new Vector3(x, height, z);
            }
        }
        return result;
    }
    public static Vector3[] pointSpawn(Vector3 center, int n, float height, float range, float pointsDistance)
    {
        Vector3[] result = new Vector3[n];
        int[] resultID = new int[n];
        // If pointData is null or n is 0, the result stays all zero vectors.
        if (TaskData.isPassengerTask)
        {
            int data_num = 0;

            getPointData();

            if (pointData != null)
            {
                string[] split_data = pointData.Split('\n');
                if (split_data.Length > 0)
                    data_num = int.Parse(split_data[0]);

                int lineId = UnityEngine.Random.Range(1, data_num);

                // Takes the text between the first '(' and the next ')' and splits it on commas.
                // The first value becomes x and the third becomes z, parsed with invariant
                // culture: "(12.5,40,-300)" gives x 12.5 and z -300.
                string part_data = split_data[lineId];
                part_data = part_data.Split('(')[1];
                part_data = part_data.Split(')')[0];
                if (n > 0)
                {
                    result[0] = new Vector3(float.Parse(part_data.Split(',')[0], CultureInfo.InvariantCulture), height, float.Parse(part_data.Split(',')[2], CultureInfo.InvariantCulture));
                    resultID[0] = lineId;
                    // Each later point is the first line, in file order, that lies within the
                    // distance bounds of the previous point and is not already picked. resultID
                    // records the picked line numbers, and m reaching k means the line is not
                    // among them.
                    for (int k = 1; k < n; k++)
                    {
                        for (int i = 1; i < data_num; i++)
                        {
                            part_data = split_data[i];
                            part_data = part_data.Split('(')[1];
                            part_data = part_data.Split(')')[0];
                            Vector3 temp = new Vector3(float.Parse(part_data.Split(',')[0], CultureInfo.InvariantCulture), height, float.Parse(part_data.Split(',')[2], CultureInfo.InvariantCulture));
                            if ((Vector3.Distance(temp, result[k - 1]) >= minDistance) && (Vector3.Distance(temp, result[k - 1]) < maxDistance))
                            {
                                int m = 0;
                                for (; m < k; m++)
                                {
                                    if (i == resultID[m])
                                        break;
                                }
                                if (m == k)
                                {
                                    result[k] = temp;
                                    resultID[k] = i;
                                    break;
                                }
                            }
                        }

                        // A zero id means the scan found nothing, since scanned line numbers start
                        // at 1. A random unused line is then drawn, and the check restarts after
                        // each clash; this needs at least n usable lines, or the loop never ends.
                        if (resultID[k] == 0)
                        {
                            lineId = UnityEngine.Random.Range(1, data_num);
                            int j = 0;
                            while (j < k)
                            {
                                if (lineId == resultID[j])
                                {
                                    lineId = UnityEngine.Random.Range(1, data_num);
                                    j = 0;
                                }
                                else
                                    j++;
                            }
                            part_data = split_data[lineId];
                            part_data = part_data.Split('(')[1];
                            part_data = part_data.Split(')')[0];
                            result[k] = new Vector3(float.Parse(part_data.Split(',')[0], CultureInfo.InvariantCulture), height, float.Parse(part_data.Split(',')[2], CultureInfo.InvariantCulture));
                            resultID[k] = lineId;
                        }
                    }
                }
            }
        }
        else
        {
            float x0 = center.x;
            float z0 = center.z;
            float xmin = x0 - range;
            float xmax = x0 + range;
            float zmin = z0 - range;
            float zmax = z0 + range;
            RandomPointSpawner.airportDis = 2000f;

            for (int i = 0; i < n; i++)
            {
                float x = UnityEngine.Random.Range(xmin, xmax);
                float z = UnityEngine.Random.Range(zmin, zmax);

                result[i] = new Vector3(x, height, z);

                while (((i > 0) && ((Vector3.Distance(result[i], result[i - 1]) < (pointsDistance)) || (Vector3.Distance(result[i], result[i - 1]) > 5000f)))
                    || ((Vector3.Distance(result[i], center) < RandomPointSpawner.airportDis) || (Vector3.Distance(result[i], center) > 5000f)))
                {
                    x = UnityEngine.Random.Range(xmin, xmax);
                    z = UnityEngine.Random.Range(zmin, zmax);
                    result[i] = new Vector3(x, height, z);
                }
            }
        }

        return result;
    }
    /// <summary>
    /// Only passenger tasks outside the landing and forced-landing modes load data; otherwise
    /// pointData keeps its earlier value. The city comes from the task's first airport id (1-based
    /// into airportName), with a default when the task lists no airports.
    /// </summary>
    public static void getPointData()
    {
        if (TaskData.isPassengerTask && PlayingMethod.method != PlayingMethod.Method.PassengerFlyingLand && PlayingMethod.method != PlayingMethod.Method.PassengerForceLanding)
        {
            string city = "Atlanta";
            if (TaskData.passengerTask[TaskData.currentPassengerTask].airports.Length > 0)
            {
                city = AirportAndPlaneData.airportName[TaskData.passengerTask[TaskData.currentPassengerTask].airports[0] - 1];
            }
            string url = "AirportPointData/" + city;
            pointOriginData = Resources.Load(url) as TextAsset;
            // The text is read into pointData before the asset is unloaded; unused assets are then
            // released and a garbage collection is forced.
            pointData = pointOriginData.text;

            Resources.UnloadAsset(pointOriginData);
            pointOriginData = null;
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
    }
}
