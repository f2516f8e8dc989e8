/*
 * Spawns rows of randomly chosen obstacles ahead along z while start.state is 1. Each row places
 * three obstacles in lanes at x -12, 0 and 12, staggered 50 units apart in z, plus one oo at the
 * row's centre. The static rows counter limits how many rows are out, and only the reset in state
 * 0 sets rows back to zero here, along with the next row's z of 200. jumpObject is a separate
 * coroutine that slides a transform between two points.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class obstacle : MonoBehaviour
{
	/// <summary>
	/// o1 to o17 are the obstacle prefabs; each takes a band of 20 in the roll rp, o1 for 0 to 19
	/// up to o17 for 320 to 339.
	/// </summary>
	public Transform o1;
	
	public Transform o2;
	
	public Transform o3;
	
	public Transform o4;
	
	public Transform o5;
	
	public Transform o6;
	
	public Transform o7;
	
	public Transform o8;
	
	public Transform o9;
	
	public Transform o10;
	
	public Transform o11;
	
	public Transform o12;
	
	public Transform o13;
	
	public Transform o14;
	
	public Transform o15;
	
	public Transform o16;
	
	public Transform o17;
	
	/// <summary>
	/// oo is instantiated once per row at x 0, y 0 and that row's zgap.
	/// </summary>
	public Transform oo;
	
	/// <summary>
	/// xgap is the current lane x, j times 12; zgap is the centre z of the next row, 200 after a
	/// reset and 150 more per row.
	/// </summary>
	public float xgap;
	
	public float zgap;
	
	/// <summary>
	/// rp is the last roll, 0 to 339 inclusive, because the int form of Random.Range excludes its
	/// upper bound.
	/// </summary>
	public int rp;
	
	[NonSerialized]
	public static int rows;
	
	public Transform r;
	
	/// <summary>
	/// Moves thisTransform from startPos to endPos over about time seconds: i grows by deltaTime /
	/// time each frame, so with time 0.5 at 60 fps it rises about 0.033 per frame and ends after
	/// about 30 frames. Lerp clamps i past 1, so the transform ends exactly on endPos.
	/// </summary>
	public virtual  IEnumerator jumpObject( Transform thisTransform, Vector3 startPos, Vector3 endPos, float time  )
	{
		float i = 0;
		float rate = 1f / time;
		while(i < 1f)
		{
			i += UnityEngine.Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}

	public virtual  void  Start()
	{
	}

	public virtual  void  Update()
	{
		if(start.state == 0)
		{
			zgap = 200;
			rows = 0;
		}
		// One row per frame while fewer than four rows are out; ominus counts a row off as it goes.
		if(start.state == 1 && rows < 4)
		{
			// j runs -1, 0, 1, giving lanes -12, 0, 12 and z offsets -50, 0, +50; with zgap 200
			// the obstacles sit at z 150, 200 and 250.
			int j = -1;
			while(j < 2)
			{
				xgap = j * 12;
				rp = UnityEngine.Random.Range(0, 340);
				int zg = 50;
				UnityEngine.Debug.Log(rp);
				// Each branch pairs its prefab with its own fixed y and rotation.
				if(rp < 20)
				{
					r = (Transform) UnityEngine.Object.Instantiate(o1, new Vector3(xgap, -8.2f, zgap + j * zg), Quaternion.Euler(0, 90, 0));
				}
				else
				{
					if(rp < 40)
					{
						r = (Transform) UnityEngine.Object.Instantiate(o2, new Vector3(xgap, -10, zgap + j * zg), Quaternion.Euler(0, 90, 0));
					}
					else
					{
						if(rp < 60)
						{
							r = (Transform) UnityEngine.Object.Instantiate(o3, new Vector3(xgap, -5.78f, zgap + j * zg), Quaternion.Euler(0, 90, 270));
						}
						else
						{
							if(rp < 80)
							{
								r = (Transform) UnityEngine.Object.Instantiate(o4, new Vector3(xgap, -11.6f, zgap + j * zg), Quaternion.Euler(0, 0, 0));
							}
							else
							{
								if(rp < 100)
								{
									r = (Transform) UnityEngine.Object.Instantiate(o5, new Vector3(xgap, -8.28f, zgap + j * zg), Quaternion.Euler(0, 0, 0));
								}
								else
								{
									if(rp < 120)
									{
										r = (Transform) UnityEngine.Object.Instantiate(o6, new Vector3(xgap, -8.2f, zgap + j * zg), Quaternion.Euler(0, 180, 0));
									}
									else
									{
										if(rp < 140)
										{
											r = (Transform) UnityEngine.Object.Instantiate(o7, new Vector3(xgap, -12.11f, zgap + j * zg), Quaternion.Euler(0, 0, 0));
										}
										else
										{
											if(rp < 160)
											{
												r = (Transform) UnityEngine.Object.Instantiate(o8, new Vector3(xgap, -11.97f, zgap + j * zg), Quaternion.Euler(0, 0, 0));
											}
											else
											{
												if(rp < 180)
												{
													r = (Transform) UnityEngine.Object.Instantiate(o9, new Vector3(xgap, -15.5f, zgap + j * zg), Quaternion.Euler(0, 0, 0));
												}
												else
												{
													if(rp < 200)
													{
														r = (Transform) UnityEngine.Object.Instantiate(o10, new Vector3(xgap, -9.93f, zgap + j * zg), Quaternion.Euler(0, 180, 0));
													}
													else
													{
														if(rp < 220)
														{
															r = (Transform) UnityEngine.Object.Instantiate(o11, new Vector3(xgap, -10.68f, zgap + j * zg), Quaternion.Euler(0, 180, 0));
														}
														else
														{
															if(rp < 240)
															{
																r = (Transform) UnityEngine.Object.Instantiate(o12, new Vector3(xgap, -11.74f, zgap + j * zg), Quaternion.Euler(0, 180, 0));
															}
															else
															{
																if(rp < 260)
																{
																	r = (Transform) UnityEngine.Object.Instantiate(o13, new Vector3(xgap, -9.28f, zgap + j * zg), Quaternion.Euler(0, 180, 0));
																}
																else
																{
																	if(rp < 280)
																	{
																		r = (Transform) UnityEngine.Object.Instantiate(o14, new Vector3(xgap, -10, zgap + j * zg), Quaternion.Euler(0, 180, 0));
																	}
																	else
																	{
																		if(rp < 300)
																		{
																			r = (Transform) UnityEngine.Object.Instantiate(o15, new Vector3(xgap, -10.4f, zgap + j * zg), Quaternion.Euler(0, 0, 0));
																		}
																		else
																		{
																			if(rp < 320)
																			{
																				r = (Transform) UnityEngine.Object.Instantiate(o16, new Vector3(xgap, -9.4f, zgap + j * zg), Quaternion.Euler(0, 0, 0));
																			}
																			else
																			{
																				if(rp < 340)
																				{
																					r = (Transform) UnityEngine.Object.Instantiate(o17, new Vector3(xgap, -8.3f, zgap + j * zg), Quaternion.Euler(0, 0, 0));
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				j++;
			}
			// After the three lanes, rows rises by one and zgap moves 150 ahead, so a first row at
			// 200 is followed by one at 350.
			r = (Transform) UnityEngine.Object.Instantiate(oo, new Vector3(0, 0, zgap), Quaternion.Euler(0, 0, 0));
			rows++;
			zgap += 150;
		}
	}

}
