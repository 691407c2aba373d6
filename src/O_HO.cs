/*
 * Drives one clickable scene object through a per-frame state machine. Start tags it, adds a
 * collider and caches its position, colour and index, then Update polls
 * O_Cursor.globalClickedObject while levelBeh is 0. A click goes through O_Clicked and
 * OnCursorClick into Effect, which picks a reaction from tip, plays sounds and sparks, may spawn
 * an animated child through C_Animation, and sets levelBeh to the phase that Update then plays out
 * frame by frame. Most phases finish by setting levelBeh to 99999, which Update treats as idle,
 * and Effect seeds the timing, colour and scale fields that Update then advances.
 */
using UnityEngine;

public class O_HO : MonoBehaviour {

/// <summary>
/// Selects the reaction in Effect; while idle, value 5 also makes Update emit sparks at random
/// intervals. No method here assigns it.
/// </summary>
public int tip = 0;
/// <summary>
/// When 1, a click lowers O_LevelHO.amountNecHO and renames the object; any other value skips both.
/// </summary>
public int nec = 0;
/// <summary>
/// Index parsed from the object name in Start; phase 30 uses it to pick the entry in O_LevelHO.obj
/// that grows as this object shrinks.
/// </summary>
public int number = 0;

/// <summary>
/// Base local position cached in Start; the shake and fall phases build the transform from these
/// instead of reading it back, and the fall phases lower y itself.
/// </summary>
public float x = 0f;
public float y = 0f;
public float z = 0f;

/// <summary>
/// Z rotation in degrees, advanced by the fall phases at 60 degrees per second.
/// </summary>
public float roll = 0f;

/// <summary>
/// r, g and b start at 1 from Start while alpha keeps 0; phases 101, 200, 600, 700 and 800 ease
/// them toward a target and write them into a material each frame.
/// </summary>
public float r = 0f;	
public float g = 0f;
public float b = 0f;
public float alpha = 0f;

/// <summary>
/// Uniform scale, set to 1 in Start; the scaling phases end only when CurveValue3 returns exactly
/// scaleD.
/// </summary>
public float scale = 0f;
public float scaleD = 0f;
public float scaleSpeed = 0f;

/// <summary>
/// Phase read by Update: 0 waits for a click and 99999 does nothing. Effect sets the starting phase
/// after a click, and some phases hand over by themselves (100 to 101 to 102, 300 to 301 to 302).
/// </summary>
private int levelBeh=0;
/// <summary>
/// Timer pair for the idle sparks of tip 5: timeLevelBeh2 holds when the last burst fired and
/// timeLevelBeh22 the wait before the next one.
/// </summary>
public  float timeLevelBeh2=0f;
public float timeLevelBeh22=0f;

/// <summary>
/// Child returned by C_Animation; for tips 45 and 52 its material becomes mat2 for the texture
/// stepping of phase 500.
/// </summary>
private GameObject flyObj;
/// <summary>
/// Holds the latest spawned effect; for tip 57 sparks1 and sparks2 are its "fire" and "sparks"
/// children, whose emitters phase 101 stops.
/// </summary>
private GameObject sparks;
private GameObject sparks1;
private GameObject sparks2;

public Texture tex;
/// <summary>
/// mat receives the colour of phases 200, 600, 700 and 800 and must be set before they run, as no
/// method here assigns it.
/// </summary>
public Material mat;
public Material mat2;

/// <summary>
/// Frame time cached at the top of Update for the fall and roll steps.
/// </summary>
float dt=0;
/// <summary>
/// Time.time when the current timed phase began; phases 101 and 301 compare against it, and 102 and
/// 302 use the time since it to speed the fall.
/// </summary>
float timeBeh=0;
/// <summary>
/// Random offsets added to the base x and y during the shake of phase 301.
/// </summary>
float xD=0;
float yD=0;

/// <summary>
/// Shake amplitude in phase 301; in phase 600 the same field is the target y.
/// </summary>
float delta=0;

/// <summary>
/// Running horizontal texture offset for phase 500, growing by 0.5 per step.
/// </summary>
float texOffsetX=0;

ParticleEmitter emit1;
ParticleEmitter emit2;

Vector2 texOffset;

/// <summary>
/// Runs one step of the current phase each frame; a phase that changes levelBeh takes effect on the
/// next frame, since each case ends in break.
/// </summary>
void Update () {

dt=Time.deltaTime;

switch (levelBeh) {

case 0://etap 0
switch (tip) {
case 5:
// Fires a burst once the random wait has passed, then restarts the timer with a new wait of 1 to 2
// seconds; the first wait, seeded in Start, is 1.4 to 3 seconds.
if (Time.time-timeLevelBeh2>timeLevelBeh22) {
timeLevelBeh2=Time.time;
timeLevelBeh22=Random.Range(1.0f,2.0f);
Create.Sparks (gameObject,100);
}
break;
}
// Clicks are polled only in phase 0, and Effect always moves levelBeh away from 0, so the object
// reacts to a click at most once.
O_Clicked();
break;

case 10:
// Hides the object's own renderer and goes idle in one frame.
gameObject.renderer.enabled=false;
levelBeh=99999;
break;

case 20://etap flyArt
// Eases scale toward scaleD at scaleSpeed; for example tip 6 sets scaleD 0 and scaleSpeed 2, so
// the object shrinks away.
scale=Utilites.CurveValue3(scale,scaleD,scaleSpeed);
transform.localScale=new Vector3(scale,scale,scale);
if (scale==scaleD) {
levelBeh=99999;
}
break;

case 30://etap flyArt
scale=Utilites.CurveValue3(scale,scaleD,scaleSpeed);
transform.localScale=new Vector3(scale,scale,scale);

// The counterpart is shown and sized at 1 minus this object's scale, so as scale falls from 1 to 0
// it grows from 0 to 1; at scale 0.7 it is 0.3.
O_LevelHO.obj[number].renderer.enabled=true;
O_LevelHO.obj[number].transform.localScale=new Vector3(1f-scale,1f-scale,1f-scale);

if (scale==scaleD) {
levelBeh=99999;
}
break;

case 100://etap flyFire
// Records the start time and moves to the darkening step on the next frame.
levelBeh=101;
timeBeh=Time.time;
break;

case 101://etap 100
// Eases the tint toward black; after 1.6 seconds it plays the sound, stops the two emitters that
// Effect stored for tip 57 when it chose phase 100, and starts the fall.
r=Utilites.CurveValue3(r,0f,1f);
g=Utilites.CurveValue3(g,0f,1f);
b=Utilites.CurveValue3(b,0f,1f);
gameObject.renderer.material.color=new Color(r,g,b,1f);
if (Time.time-timeBeh>1.6f) {
timeBeh=Time.time;

O_Audio.soundSource.PlayOneShot(O_Audio.wood);
levelBeh=102;
emit1.emit=false;
emit2.emit=false;
}
break;

case 102://etap 100 fly
y=y-(Time.time-timeBeh)*dt*8f;
transform.localPosition=new Vector3(x,y,z);
roll=roll+60*dt;
transform.localEulerAngles=new Vector3(0f,0f,roll);
if (y<-5.6f) {
levelBeh=99999;
}
break;

case 200://etap 100 flyFire
r=Utilites.CurveValue3(r,1f,3f);
g=Utilites.CurveValue3(g,1f,3f);
b=Utilites.CurveValue3(b,1f,3f);
alpha=Utilites.CurveValue3(alpha,1f,3f);
mat.color=new Color(r,g,b,alpha);
// scaleD is forced to 0.8 every frame, so this phase always eases to that size while colour and
// alpha fade in to full.
scaleD=0.8f;
scale=Utilites.CurveValue3(scale,scaleD,1f);
transform.localScale=new Vector3(scale,scale,scale);
if (scale==scaleD) {
levelBeh=99999;
}
break;

case 300://etap flyLight
levelBeh=301;
timeBeh=Time.time;
break;

case 301://etap 200
// The amplitude eases toward 0.02 and each frame picks a fresh random offset within it around the
// cached base; after 0.6 seconds the sound plays and phase 302 falls from the base y.
delta=Utilites.CurveValue3(delta,0.02f,0.6f);
xD=Random.Range(-delta,delta);
yD=Random.Range(-delta,delta);
transform.localPosition=new Vector3(x+xD,y+yD,z);
if (Time.time-timeBeh>0.6f) {
timeBeh=Time.time;

O_Audio.soundSource.PlayOneShot(O_Audio.wood);
levelBeh=302;
}
break;

case 302://etap 200 fly
y=y-(Time.time-timeBeh)*dt*8f;
transform.localPosition=new Vector3(x,y,z);
roll=roll+60*dt;
transform.localEulerAngles=new Vector3(0f,0f,roll);
if (y<-5.6f) {
levelBeh=99999;
}
break;

case 400://etap flyChameleon
// Leaves only when roll is exactly 0 and scale equals scaleD.
if (roll==0f&&scale==scaleD) {
levelBeh=99999;
}
break;

case 500://etap flyLadyBug, bee
// Every 0.04 seconds, at most 25 times a second, this shifts mat2's main texture by half its
// width; this phase has no exit, so the stepping keeps running.
if (Time.time-timeBeh>0.04f) {
timeBeh=Time.time;
texOffsetX=texOffsetX+0.5f;
texOffset=new Vector2(texOffsetX,0);
mat2.SetTextureOffset("_MainTex", texOffset);	
}
break;

case 600://etap 200 flyLight2
// Fades in to full colour and alpha, shrinks toward 0.1 and eases y toward delta, which EffectOLD
// draws from 2.43 to 3.15 for this phase; it ends once y equals delta exactly.
r=Utilites.CurveValue3(r,1f,3f);
g=Utilites.CurveValue3(g,1f,3f);
b=Utilites.CurveValue3(b,1f,3f);
alpha=Utilites.CurveValue3(alpha,1f,3f);
mat.color=new Color(r,g,b,alpha);
scale=Utilites.CurveValue3(scale,0.1f,1f);
transform.localScale=new Vector3(scale,scale,scale);
y=Utilites.CurveValue3(y,delta,4f);
transform.localPosition=new Vector3(x,y,z);
if (y==delta) {
levelBeh=99999;
}
break;


case 700://etap 200 flyLightHide
// Keeps full colour and fades alpha out to 0; phase 800 mirrors it, fading alpha in to 1.
r=Utilites.CurveValue3(r,1f,3f);
g=Utilites.CurveValue3(g,1f,3f);
b=Utilites.CurveValue3(b,1f,3f);
alpha=Utilites.CurveValue3(alpha,0f,3f);
mat.color=new Color(r,g,b,alpha);
if (alpha==0f) {
levelBeh=99999;
}
break;

case 800://etap 200 flyLightShow
r=Utilites.CurveValue3(r,1f,3f);
g=Utilites.CurveValue3(g,1f,3f);
b=Utilites.CurveValue3(b,1f,3f);
alpha=Utilites.CurveValue3(alpha,1f,3f);
mat.color=new Color(r,g,b,alpha);
if (alpha==1f) {
levelBeh=99999;
}
break;

case 99999:
break;
}

}

/// <summary>
/// Clears O_Cursor.globalClickedObject before reacting, so the same click is handled only once.
/// </summary>
void O_Clicked() {
if (O_Cursor.globalClickedObject==gameObject) {
O_Cursor.globalClickedObject=null;
OnCursorClick();
 }
}

void OnCursorClick() {

// Effect has to run before the rename below, because for tips 3, 4 and 10 it parses the index out
// of the current name; "z_FoundedHO".Substring(2) is not a number, so ToInt32 would throw.
Effect();

if (nec==1) {
O_LevelHO.amountNecHO--;
gameObject.name="z_FoundedHO";
}

}


/// <summary>
/// Turns a click into a reaction: removes the collider added in Start, adds 100 to
/// O_Gameplay.playerScoreTemp, defaults to phase 10 with scaleSpeed 1, then lets tip override
/// phase, scale target and effects. A tip with no case keeps the defaults, so the object just
/// disappears.
/// </summary>
void Effect() {
Destroy(GetComponent("BoxCollider"));
O_Gameplay.playerScoreTemp+=100;//default
	
levelBeh=10;//default
scaleSpeed=1;//default

switch (tip) {

case 1:
levelBeh=10;
flyObj =C_Animation(res.flyButterfy,"FlyButterfy",1001);
break;

case 2:
case 49:
levelBeh=10;
flyObj=C_Animation(res.flyAnimation1,"flyAnimation1",1002);
break;

case 3:
levelBeh=10;
flyObj=C_Animation(res.flyAnimation2,"flyAnimation2",1003);
break;

case 4:
levelBeh=99999;
O_Audio.soundSource.PlayOneShot (O_Audio.ho_04_Ring);
// Takes the number after the first two characters of the name (a name "ab12" gives 12) and sends
// SetLevBeh with 10 to that entry of O_LevelHO.obj, while this object goes idle and stays visible.
O_LevelHO.obj[System.Convert.ToInt32(gameObject.name.Substring(2))].SendMessage("SetLevBeh",10);
break;

case 5:
// With int arguments Random.Range excludes the upper bound, so this picks 1 to 4 and each note has
// equal chance.
switch(Random.Range(1,5)) {
case 1:O_Audio.soundSource.PlayOneShot (O_Audio.ho_43_Note1);
break;
case 2:O_Audio.soundSource.PlayOneShot (O_Audio.ho_43_Note2);
break;
case 3:O_Audio.soundSource.PlayOneShot (O_Audio.ho_43_Note3);
break;
default:O_Audio.soundSource.PlayOneShot (O_Audio.ho_43_Note4);
break;
}
break;

case 6:
levelBeh=20;
scaleD=0;
scaleSpeed=2;
O_Audio.soundSource.PlayOneShot (O_Audio.ho_06_Broom);
Create.Sparks (gameObject,303);
break;

case 7:
levelBeh=10;
flyObj=C_Animation(res.flyButterfy,"FlyButterfy",1007);
break;

case 8:
levelBeh=10;
flyObj=C_Animation(res.flyAnimation1,"flyAnimation1",1008);
break;

case 9:
levelBeh=99999;
O_Audio.soundSource.PlayOneShot (O_Audio.ho_09_Fire);
// Attaches the campfire effect as a child one unit along z; the object goes idle and stays
// visible.
sparks=(GameObject) Instantiate(res.sparksCampFire);
sparks.transform.parent=gameObject.transform;
sparks.transform.localPosition = new Vector3(0,0,1);
sparks.transform.localEulerAngles = new Vector3(0,0,0);
break;

case 10:
levelBeh=10;
flyObj = C_Animation(res.flyAnimation2,"flyAnimation2",1010);
break;

case 11:
levelBeh=20;
scaleD=0;
scaleSpeed=2;
O_Audio.soundSource.PlayOneShot (O_Audio.ho_06_Broom);
Create.Sparks (gameObject,304);
break;

case 12:
levelBeh=20;
scaleD=0;
scaleSpeed=2;
O_Audio.soundSource.PlayOneShot (O_Audio.ho_12_Cat);
Create.Sparks (gameObject,305);
break;

case 13:
levelBeh=10;
flyObj = C_Animation(res.flyAnimation3,"flyAnimation3",1013);
break;

case 14:
levelBeh=10;
flyObj = C_Animation(res.flyAnimation1,"flyAnimation1",1014);
break;

case 15:
levelBeh=20;
scaleD=0;
scaleSpeed=2;
O_Audio.soundSource.PlayOneShot (O_Audio.ho_06_Broom);
Create.Sparks (gameObject,101);
break;

case 16:
levelBeh=10;
flyObj = C_Animation(res.flyAnimation3,"flyAnimation3",1016);
break;

case 17:
levelBeh=10;
flyObj = C_Animation(res.flyAnimation3,"flyAnimation3",1017);
break;

case 18:
levelBeh=10;
flyObj = C_Animation(res.flyAnimation1,"flyAnimation1",1018);
break;

case 19:
levelBeh=10;
flyObj = C_Animation(res.flyAnimation1,"flyAnimation1",1019);
break;

case 20:
levelBeh=20;
scaleD=0;
scaleSpeed=3;
O_Audio.soundSource.PlayOneShot (O_Audio.ho_20_Daemons);
Create.Sparks (gameObject,2);
break;

case 21:
levelBeh=10;
flyObj = C_Animation(res.flyAnimation1,"flyAnimation1",1021);
break;

case 22:
levelBeh=20;
scaleD=0;
scaleSpeed=2;
O_Audio.soundSource.PlayOneShot (O_Audio.ho_22_Snake);
Create.Sparks (gameObject,305);
break;

case 23:
levelBeh=10;
flyObj = C_Animation(res.flyButterfy,"FlyButterfy",1023);
break;

//bonus
case 24:
levelBeh=20;
scaleD=0;
scaleSpeed=4;
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
Create.Sparks (gameObject,100);
break;

case 25:
// Phase 30 shrinks this object while it grows O_LevelHO.obj[number].
levelBeh=30;
scaleD=0;
scaleSpeed=2;
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
Create.Sparks (gameObject,100);
break;

case 26:
levelBeh=10;
flyObj = C_Animation(res.flyAnimation2,"flyAnimation2",1026);
break;

case 27:
levelBeh=10;
flyObj = C_Animation(res.flyAnimation1,"flyAnimation1",1027);
break;

case 28:
levelBeh=10;
flyObj = C_Animation(res.flyButterfy,"FlyButterfy",1028);
break;

case 29:
case 30:
case 33:
case 36:
case 37:
case 41:
case 42:
case 46:
case 48:
case 50:
case 51:
case 54:
case 55:
case 61:
case 63:
case 64:
case 65: 
levelBeh=10;
// Every tip in this group passes 1029, so all of them share one C_Animation branch.
flyObj= C_Animation(res.flyAnimation2,"flyAnimation2",1029);
break;

case 31:
levelBeh=20;
scaleD=0;
scaleSpeed=2;
O_Audio.soundSource.PlayOneShot (O_Audio.ho_09_Fire);
Create.Sparks (gameObject,305);
break;

case 32:
levelBeh=10;
flyObj=C_Animation(res.flyAnimation1,"flyAnimation1",1032);
break;

case 34:
levelBeh=10;
flyObj = C_Animation(res.flyAnimation3,"flyAnimation3",1034);
break;  

case 35:
case 44:            
levelBeh=300;
break;  

case 38:
levelBeh=10;
flyObj=C_Animation(res.flyAnimation3,"flyAnimation3",1038);
break;  

case 39:
levelBeh=10;
flyObj=C_Animation(res.flyAnimation1,"flyAnimation1",1039);
break;

case 40:
levelBeh=300;
O_Audio.soundSource.PlayOneShot (O_Audio.ho_40_Chameleon);
Create.Sparks (gameObject,100);
break;

case 43:
case 47:
case 53:
case 56:
case 60:
case 62:
levelBeh=10;
flyObj=C_Animation(res.flyAnimation1,"flyAnimation1",1043);
break;

case 45:
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
O_Audio.soundSource.PlayOneShot (O_Audio.ho_45_Bee);
flyObj=C_Animation(res.flyAnimation3,"flyAnimation3",1045);	
// A trail effect rides on the flying child, and its material is kept in mat2 so phase 500 can step
// its texture.
A_Sparks(flyObj,res.sparksTrail,0);
mat2=flyObj.renderer.material;
levelBeh=500;
break;

case 52:
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
O_Audio.soundSource.PlayOneShot (O_Audio.ho_52_Ladybug);
flyObj=C_Animation(res.flyAnimation3,"flyAnimation3",1052);
A_Sparks(flyObj,res.sparksTrail,0);
mat2=flyObj.renderer.material;
levelBeh=500;
break;

case 57:
O_Audio.soundSource.PlayOneShot (O_Audio.fire);
levelBeh=100;
// Builds the fire effect two units along z and keeps its emitters for phase 101; Find returns null
// if a child named "fire" or "sparks" is missing, and .gameObject then throws.
sparks=(GameObject) Instantiate(res.fireSparks);
sparks.transform.parent=gameObject.transform;
sparks.transform.localPosition = new Vector3(0,0,2);
sparks.name="fireSparks";
sparks1=sparks.transform.Find("fire").gameObject;
emit1 = sparks1.GetComponent("ParticleEmitter") as ParticleEmitter;
sparks2=sparks.transform.Find("sparks").gameObject;
emit2 = sparks2.GetComponent("ParticleEmitter") as ParticleEmitter;
break;

case 58:
O_Audio.soundSource.PlayOneShot (O_Audio.ho_58_Frog);
levelBeh=300;
break;

case 59:
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
levelBeh=99999;
sparks=(GameObject) Instantiate(res.light1);
sparks.transform.parent=gameObject.transform;
sparks.transform.localPosition = new Vector3(0,0,1);
break;

case 66:
case 67:
case 68:
levelBeh=300;
O_Audio.soundSource.PlayOneShot (O_Audio.ho_68_Key);
Create.Sparks (gameObject,100);
break;

}

}

/// <summary>
/// Pushes the object ten units along z, then for the code (1000 plus the reaction tip) plays a
/// sound and sparks, obtains the child to animate and sets this object's scale. The tip parameter
/// and local roll shadow the fields of the same names, so the fields stay untouched. The child is
/// parented at the origin, the object rotated by roll, and an Animation component plays anClip as
/// anName at speed 0.4; the object's own renderer is then hidden and the child returned.
/// </summary>
GameObject C_Animation(AnimationClip anClip, string anName, int tip) {

transform.localPosition=new Vector3(x,y,z+10);

GameObject a=null;
float roll=0f;

switch (tip){

case 1001:
Create.Sparks (gameObject,301);
O_Audio.soundSource.PlayOneShot (O_Audio.ho_01_Crow);
// Most branches clone O_LevelHO.obj[1]; the branches for 1003 and 1010 reuse an existing entry and
// make its renderer visible, so that entry itself is moved under this object.
a=(GameObject)Instantiate(O_LevelHO.obj[1]);
// Integer Random.Range gives whole degrees from 0 to 359.
roll=Random.Range(0,360);
scale=0.4f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1002:
case 1049:
Create.Sparks (gameObject,100);
O_Audio.soundSource.PlayOneShot (O_Audio.ho_02_Card);
a=(GameObject)Instantiate(O_LevelHO.obj[1]);
scale=0.6f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1003:
Create.Sparks (gameObject,100);
O_Audio.soundSource.PlayOneShot (O_Audio.ho_03_Mirror);
a=O_LevelHO.obj[System.Convert.ToInt32(gameObject.name.Substring(2))];
a.renderer.enabled=true;
scale=0.4f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1007:
Create.Sparks (gameObject,100);
O_Audio.soundSource.PlayOneShot (O_Audio.ho_07_Bat);
a=(GameObject)Instantiate(O_LevelHO.obj[1]);
roll=Random.Range(0,360);
scale=0.4f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1008:
Create.Sparks (gameObject,100);
O_Audio.soundSource.PlayOneShot (O_Audio.ho_02_Card);
a=(GameObject)Instantiate(O_LevelHO.obj[1]);
scale=0.6f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1010:
Create.Sparks (gameObject,100);
O_Audio.soundSource.PlayOneShot (O_Audio.ho_10_Bottle);
// Chooses a shared entry by the name index: 1 to 4 use obj[1], 5 uses obj[2], anything else
// obj[3].
switch (System.Convert.ToInt32(gameObject.name.Substring(2))) {
case 1:
case 2:
case 3:
case 4:
a=O_LevelHO.obj[1];
break;
case 5:
a=O_LevelHO.obj[2];
break;
default:
a=O_LevelHO.obj[3];
break;
}
a.renderer.enabled=true;
scale=0.4f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1013:
Create.Sparks (gameObject,100);
O_Audio.soundSource.PlayOneShot (O_Audio.ho_07_Bat);
a=(GameObject)Instantiate(O_LevelHO.obj[1]);
scale=0.4f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1014:
Create.Sparks (gameObject,100);
O_Audio.soundSource.PlayOneShot (O_Audio.ho_14_Book);
a=(GameObject)Instantiate(O_LevelHO.obj[1]);
scale=0.4f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1016:
Create.Sparks (gameObject,100);
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
// Clones this object as the flying child and strips O_HO from the clone, so the copy does not run
// this state machine or poll clicks.
a=(GameObject)Instantiate(gameObject);
Destroy (a.GetComponent("O_HO"));
scale=0.4f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1017:
Create.Sparks (gameObject,100);
O_Audio.soundSource.PlayOneShot (O_Audio.ho_17_Tomahawk);
a=(GameObject)Instantiate(gameObject);
Destroy (a.GetComponent("O_HO"));
scale=0.4f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1018:
Create.Sparks (gameObject,100);
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
a=(GameObject)Instantiate(gameObject);
Destroy (a.GetComponent("O_HO"));
scale=0.4f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1019:
Create.Sparks (gameObject,100);
O_Audio.soundSource.PlayOneShot (O_Audio.ho_19_Rune);
a=(GameObject)Instantiate(gameObject);
Destroy (a.GetComponent("O_HO"));
scale=0.4f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1021:
Create.Sparks (gameObject,100);
O_Audio.soundSource.PlayOneShot (O_Audio.ho_02_Card);
a=(GameObject)Instantiate(O_LevelHO.obj[1]);
scale=0.6f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1023:
Create.Sparks (gameObject,100);
O_Audio.soundSource.PlayOneShot (O_Audio.ho_23_Parrot);
// Range(1,3) yields 1 or 2, choosing obj[1] or obj[2] with equal chance.
switch (Random.Range(1,3)) {
case 1:
a=(GameObject)Instantiate(O_LevelHO.obj[1]);
break;
default:
a=(GameObject)Instantiate(O_LevelHO.obj[2]);
break;
}
roll=Random.Range(0,360);
scale=0.4f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1026:
Create.Sparks (gameObject,100);
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
a=(GameObject)Instantiate(O_LevelHO.obj[1]);
scale=0.6f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1027:
Create.Sparks (gameObject,5);
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
a=(GameObject)Instantiate(O_LevelHO.obj[1]);
scale=0.3f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1028:
Create.Sparks (gameObject,100);
O_Audio.soundSource.PlayOneShot (O_Audio.ho_28_Owl);
a=(GameObject)Instantiate(O_LevelHO.obj[1]);
roll=Random.Range(0,360);
scale=0.4f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1029:
case 1030:
case 1033:
case 1036:
case 1037:
case 1041:
case 1042:
case 1046:
case 1048:
case 1050:
case 1051:
case 1054:
case 1055:
case 1061:
case 1063:
case 1064:
case 1065:
Create.Sparks (gameObject,100);
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
a=(GameObject)Instantiate(O_LevelHO.obj[1]);
scale=0.4f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1032:
Create.Sparks (gameObject,100);
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
a=(GameObject)Instantiate(gameObject);
Destroy (a.GetComponent("O_HO"));
scale=0.6f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1034:
Create.Sparks (gameObject,100);
O_Audio.soundSource.PlayOneShot (O_Audio.ho_34_Gold);
a=(GameObject)Instantiate(O_LevelHO.obj[1]);
scale=0.4f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1038:
Create.Sparks (gameObject,100);
O_Audio.soundSource.PlayOneShot (O_Audio.ho_38_Boomerang);
a=(GameObject)Instantiate(O_LevelHO.obj[1]);
scale=0.4f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1039:
Create.Sparks (gameObject,100);
O_Audio.soundSource.PlayOneShot (O_Audio.ho_39_Flower);
a=(GameObject)Instantiate(O_LevelHO.obj[1]);
scale=0.5f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1043:
case 1047:
case 1053:
case 1056:
case 1060:
case 1062:
switch(Random.Range(1,5)) {
case 1:O_Audio.soundSource.PlayOneShot (O_Audio.ho_43_Note1);
break;
case 2:O_Audio.soundSource.PlayOneShot (O_Audio.ho_43_Note2);
break;
case 3:O_Audio.soundSource.PlayOneShot (O_Audio.ho_43_Note3);
break;
default:O_Audio.soundSource.PlayOneShot (O_Audio.ho_43_Note4);
break;
}
Create.Sparks (gameObject,100);
a=(GameObject)Instantiate(gameObject);
Destroy (a.GetComponent("O_HO"));
scale=0.9f;
transform.localScale=new Vector3(scale,scale,scale);
break;

case 1045:
// Instantiates res.plane and gives it the bee material; phase 500 later steps that material's
// texture offset.
a=(GameObject)Instantiate(res.plane);
a.renderer.material=res.animBee;
scale=0.2f;
transform.localScale=new Vector3(scale,scale,scale);
roll=Random.Range(0,360);
break;

case 1052:
a=(GameObject)Instantiate(res.plane);
a.renderer.material=res.animLadybug;
scale=0.2f;
transform.localScale=new Vector3(scale,scale,scale);
roll=Random.Range(0,360);
break;

default:
break;

}

// With the child at the parent's origin, it inherits the roll and the 0.2 to 0.9 scale set on this
// object above.
a.transform.parent=gameObject.transform;
a.transform.localPosition=new Vector3(0,0,0);
transform.localEulerAngles=new Vector3(0,0,roll);
a.name=anName;
a.AddComponent("Animation");
a.animation.AddClip(anClip,anName);
// Speed 0.4 makes the clip play 2.5 times longer than its length.
a.animation[anName].speed=0.4f;
a.animation.Play(anName);

gameObject.renderer.enabled=false;

return a;
}

/// <summary>
/// Alternative reaction table with its own tip numbering: the same collider removal, score and
/// defaults as Effect, plus nolight, which suppresses the closing spark burst for cases that make
/// their own effect. Several cases also lower blackHole.alpha by 0.05 or 0.06.
/// </summary>
void EffectOLD() {

Destroy (GetComponent("BoxCollider"));
O_Gameplay.playerScoreTemp+=100;//default

levelBeh=10;//default
scaleSpeed=1;//default
bool nolight=false;

switch (tip) {

case 2:
case 3:
case 4:
scaleD=0;
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
break;

case 5:
case 6:
case 7:
case 8:
case 9:
case 10:
case 11:
case 12:
case 13:
case 14:
case 15:
case 16:
case 17:
case 18:
case 19:
case 20:
case 21:
case 92:
scale=0.4f;
scaleD=0.4f;
transform.localScale=new Vector3(scale,scale,scale);
flyObj = C_Animation(res.flyButterfy, "FlyButterfy",0);
A_Sparks(flyObj,res.sparksTrail,0);
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
break;

case 22:
case 23:
case 24:
case 25:
case 26:
case 27:
case 28:
case 29:
case 30:
case 31:
case 32:
case 33:
case 34:
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
break;

case 36:
case 37:
nolight=true;
break;

case 40:
case 41:
case 42:
case 43:
case 88:
case 89:
O_Audio.soundSource.PlayOneShot (O_Audio.fire);
levelBeh=100;
sparks=(GameObject) Instantiate(res.fireSparks);
sparks.transform.parent=gameObject.transform;
sparks.transform.localPosition = new Vector3(0,0,2);
sparks.name="fireSparks";
sparks1=sparks.transform.Find("fire").gameObject;
emit1 = sparks1.GetComponent("ParticleEmitter") as ParticleEmitter;
sparks2=sparks.transform.Find("sparks").gameObject;
emit2 = sparks2.GetComponent("ParticleEmitter") as ParticleEmitter;
break;

case 44:
case 45:
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
levelBeh=300;
break;

case 46:
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
levelBeh=200;
break;

case 47:
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
scaleD=0;
nolight=true;
Create.Sparks (gameObject,102);
break;

case 35:
case 49:
case 50:
case 51:
case 52:
case 55:
case 56:
case 57:
case 58:
case 59:
case 72:
case 73:
case 74:
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
scale=0.8f;
scaleD=0.8f;
transform.localScale=new Vector3(scale,scale,scale);
transform.localEulerAngles=new Vector3(0,0,0);
flyObj = C_Animation(res.flyAnimation1,"flyAnimation1",1);
A_Sparks(flyObj,res.sparksTrail,0);
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
break;

case 0:
case 1:
case 48:
case 77:
case 78:
case 79:
nolight=true;
Create.Sparks (gameObject,103);
blackHole.alpha-=0.05f;
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
scale=0.4f;
scaleD=0.4f;
transform.localScale=new Vector3(scale,scale,scale);
transform.localEulerAngles=new Vector3(0,0,0);
flyObj = C_Animation(res.flyAnimation2,"flyAnimation2",1);
A_Sparks(flyObj,res.sparksTrail,0);
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
break;

case 81:
case 82:
blackHole.alpha-=0.05f;
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
scale=0.4f;
scaleD=0.4f;
transform.localScale=new Vector3(scale,scale,scale);
transform.localEulerAngles=new Vector3(0,0,0);
flyObj = C_Animation(res.flyAnimation2,"flyAnimation2",1);
A_Sparks(flyObj,res.sparksTrail,0);
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
break;

case 53:
//light
blackHole.alpha-=0.05f;
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
levelBeh=400;
sparks=(GameObject) Instantiate(res.light1);
sparks.transform.parent=gameObject.transform;
sparks.transform.localPosition = new Vector3(-0.241f,-0.311f,1);
break;

case 54:
blackHole.alpha-=0.06f;
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
scaleD=0;
scaleSpeed=8;
sparks=(GameObject) Instantiate(res.iceSplinters);
sparks.transform.parent=gameObject.transform;
sparks.transform.localPosition = new Vector3(0,0,1);
O_Audio.soundSource.PlayOneShot (O_Audio.Piets05D);
nolight=true;
break;

case 60:
case 61:
case 62:
case 63:
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
O_Audio.soundSource.PlayOneShot (O_Audio.ladybug);
scale=0.56f;
scaleD=0.56f;
transform.localScale=new Vector3(scale,scale,scale);
transform.Rotate(0f,0f,-90f);
flyObj = C_Animation (res.flyAnimation3,"flyAnimation3",101);
A_Sparks(flyObj,res.sparksTrail,0);
mat2=flyObj.renderer.material;
levelBeh=500;
break;

case 68:
case 69:
case 70:
case 71:
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
O_Audio.soundSource.PlayOneShot (O_Audio.bee);
scale=0.56f;
scaleD=0.56f;
transform.localScale=new Vector3(scale,scale,scale);
flyObj = C_Animation (res.flyAnimation3,"flyAnimation3",100);
A_Sparks(flyObj,res.sparksTrail,0);
mat2=flyObj.renderer.material;
levelBeh=500;
break;

case 75:
case 76:
blackHole.alpha-=0.05f;
O_Audio.soundSource.PlayOneShot (O_Audio.fire);
levelBeh=100;
sparks=(GameObject) Instantiate(res.fireCandle);
sparks.transform.parent=gameObject.transform;
sparks.transform.localPosition = new Vector3(0,0.56f,2);
sparks.name="fireCandle";
levelBeh=800;
break;

case 80:
// Sets res.bonus[1] itself to half scale before passing it to Create.FlyOb2, then hides this
// object.
GameObject fly1=res.bonus[1];
fly1.transform.localScale=new Vector3(0.5f,0.5f,0.5f);
Create.FlyOb2 (gameObject,fly1,O_M_Console.bCoin,101);
O_Audio.soundSource.PlayOneShot (O_Audio.FX_Coin);
gameObject.renderer.enabled=false;
break;

case 38:
case 39:
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
levelBeh=700;
nolight=true;
Create.Sparks (gameObject,101);
break;

case 84:
case 85:
case 86:
//red sphere
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
levelBeh=700;
break;

case 87:
//light
blackHole.alpha-=0.05f;
O_Audio.soundSource.PlayOneShot (O_Audio.BonusSc);
// delta serves here as the target height that phase 600 eases y toward.
delta=Random.Range(2.43f,3.15f);
levelBeh=600;
sparks=(GameObject) Instantiate(res.light1);
sparks.transform.parent=gameObject.transform;
sparks.transform.localPosition = new Vector3(0,0,-3);
break;

case 64:
case 65:
case 66:
case 67:
case 83:
case 90:
case 91:
//ice and splinters
scaleD=0;
scaleSpeed=8;
sparks=(GameObject) Instantiate(res.iceSplinters);
sparks.transform.parent=gameObject.transform;
sparks.transform.localPosition = new Vector3(0,0,1);
O_Audio.soundSource.PlayOneShot (O_Audio.Piets05D);
nolight=true;
break;

}

// Each case that leaves nolight false gets the spark burst of kind 100, on top of any sparks of
// its own.
if (nolight==false) {
Create.Sparks (gameObject,100);
}

}

/// <summary>
/// Instantiates spark as a child of parent at its origin with no rotation and names it "sparks", so
/// it moves with the flying object.
/// </summary>
void A_Sparks(GameObject parent, GameObject spark, int tip) {
	
GameObject sparks=(GameObject) Instantiate(spark);
sparks.transform.parent=parent.transform;
sparks.transform.localPosition = new Vector3(0,0,0);
sparks.transform.localEulerAngles = new Vector3(0,0,0);
sparks.name="sparks";

}

/// <summary>
/// Prepares the idle state: tags the object, adds the collider that Effect later removes, caches
/// the base position for the phases that rebuild the transform, seeds the idle spark timer and
/// parses number from the name. The name must hold a number after its first two characters, or
/// ToInt32 throws.
/// </summary>
void Start() {
gameObject.tag= "fieldObject";
gameObject.AddComponent("BoxCollider");
scale=1;
x=transform.localPosition.x;
y=transform.localPosition.y;
z=transform.localPosition.z;
timeLevelBeh22=Random.Range(1.4f,3.0f);
timeLevelBeh2=Time.time;
number=System.Convert.ToInt32(gameObject.name.Substring(2));
r=1;
g=1;
b=1;
}

}
