/*
 * Runs the mod outside the game. For each item ID given on the command line, it builds a held
 * object holding a cross with a model, passes it to InventoryProps.InitializeHeldItem, and prints
 * whether the model stays visible and what was added next to it.
 */
#:project ../src/Cross2Pomni.csproj
#:property PublishAot=false
using Cross2Ponmi;
using Sons.Inventory;
using UnityEngine;

new Cross2Pomni().Load();
Console.WriteLine($"config: {Config.Category}");
foreach (var id in args)
{
    var held = new GameObject("held");
    var cross = new GameObject("Cross(Clone)");
    cross.transform.SetParent(held.transform, false);
    new GameObject("CrossModel").transform.SetParent(cross.transform, false);
    new InventoryProps().InitializeHeldItem(held, new ItemInstance { _itemID = int.Parse(id) });
    Console.WriteLine($"item {id}: cross model shows: {cross.transform.Find("CrossModel").gameObject.active}");
    // Child 0 is the cross built above, so the loop starts at 1 to list only objects added beside
    // it.
    for (int childIndex = 1; childIndex < held.transform.childCount; childIndex++)
    {
        var toy = held.transform.GetChild(childIndex);
        var shader = toy.GetChild(0).gameObject.GetComponent<Renderer>().materials[0].shader;
        Console.WriteLine($"  held beside it: {toy.name} at {toy.localPosition}, angles {toy.localEulerAngles}, scale {toy.localScale}, shader {shader?.name}");
    }
}
