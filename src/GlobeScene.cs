/*
 * Static state shared across scenes, including the scene name LoadingControl loads.
 */
using System;
public class GlobeScene
{

	public static string LoadName = null;

	public static Action battleInitHanle_2;

}
