Shader "Unlit/Transparent Colored" { SubShader { Pass { } } }
