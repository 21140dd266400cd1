/*
 * On start, computes a travel time as the distance to the current waypoint divided by rate, then
 * advances the waypoint index and wraps it past the last entry.
 */
using UnityEngine;

public class WaypointExample : MonoBehaviour
{
public Transform[] waypoints;
private int currentWaypoint;
public int rate = 20;

void Start(){
MoveToWaypoint();
}
void OnDrawGizmos(){

}
void MoveToWaypoint(){
float animationTime = Vector3.Distance(transform.position, waypoints[currentWaypoint].position) / rate;
currentWaypoint++;
// For example, with 4 waypoints index 4 wraps back to 0.
if(currentWaypoint > waypoints.Length-1)currentWaypoint = 0;
}
}
