/*
 * Plain data for one path between two buildings given by index, with its endpoints, sampled points
 * and a level number that starts at 1.
 */
using UnityEngine;

public class LinePath
{
    public int fromBuildingIdx;
    public int toBuildingIdx;
    public int soilderIdx;
    public Vector3 startPoint;
    public Vector3 endPoint;
    public int pointCount;
    public Vector3[] points;
    public int levelNumber = 1;

}
