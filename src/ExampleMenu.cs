/*
 * Empty menu type whose behavior all comes from the SimpleMenu base.
 */
using UnityEngine;

public class ExampleMenu : SimpleMenu<ExampleMenu>
{

}
