<?xml version="1.0" encoding="utf-8"?>
<!-- The default application style of the workstation (the screens' view-style list reads the *.isl files of
     this folder beside the program): no styles of its own, so the controls keep their own look. -->
<styleLibrary name="Default" />
